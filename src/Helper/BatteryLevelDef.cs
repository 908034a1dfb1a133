/*
 * Converts a battery level byte to decimal text and back; Convert.ToByte throws on text outside
 * 0–255.
 */
using System;

namespace IXDAZO.Helper
{
    class BatteryLevelDef
    {
        //電池の残量変換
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
