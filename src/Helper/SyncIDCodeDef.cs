/*
 * Converts a pairing ID between bytes and ASCII text; non-ASCII characters become '?' and zero
 * bytes stay as NUL characters.
 */
using System;
using System.Text;

namespace IXDAZO.Helper
{
    class SyncIDCodeDef
    {
        //ペアリングしたID変換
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
