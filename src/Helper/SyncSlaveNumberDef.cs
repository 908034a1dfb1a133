/*
 * Converts the paired slave number byte to decimal text and back; Convert.ToByte throws outside
 * 0–255.
 */
using System;

namespace IXDAZO.Helper
{
    class SyncSlaveNumberDef
    {
        //ペアリングした子機のシリアル番号変換
        public static string RetCnvData(byte d)
        {
            return (d.ToString());
        }

        public static byte RetCnvData(string s)
        {
            return Convert.ToByte(s);
        }
    }
}
