/*
 * Shows the serial number as uppercase hex without padding and parses hex text back, e.g. 0x1A2B
 * and "1A2B".
 */
using System;

namespace IXDAZO.Helper
{
    class SerialNumberDef
    {
        //本機のシリアル番号変換
        public static string RetCnvData(uint d)
        {
            return (string.Format("{0:X}", d));
        }

        public static uint RetCnvData(string s)
        {
            return Convert.ToUInt32(s, 16);
        }
    }
}
