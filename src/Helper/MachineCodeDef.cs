/*
 * Converts the 16-bit machine code to decimal text and back; Convert.ToUInt16 throws on invalid
 * text.
 */
using System;

namespace IXDAZO.Helper
{
    class MachineCodeDef
    {
        //機種を設定する変換
        public static string RetCnvData(UInt16 d)
        {
            return (d.ToString());
        }

        public static UInt16 RetCnvData(string s)
        {
            return Convert.ToUInt16(s);
        }
    }
}
