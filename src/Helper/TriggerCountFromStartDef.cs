/*
 * Converts the trigger count between ASCII bytes and a string, so the count stays text rather than
 * a number; non-ASCII characters become '?'.
 */
using System;
using System.Text;

namespace IXDAZO.Helper
{
    class TriggerCountFromStartDef
    {
        //記録スタートからトリガーした回数変換
        public static string RetCnvData(Byte[] d)
        {
            return (System.Text.Encoding.ASCII.GetString(d));
        }

        public static Byte[] RetCnvData(string s)
        {
            return (System.Text.Encoding.ASCII.GetBytes(s));
        }
    }
}
