/*
 * Converts a signed 16-bit battery voltage to decimal text and back; Convert.ToInt16 throws on
 * out-of-range text.
 */
using System;

namespace IXDAZO.Helper
{
    class BatteryVoltDef
    {
        //電池の電圧変換
        public static string RetCnvData(Int16 d)
        {
            return (d.ToString());
        }

        public static Int16 RetCnvData(string s)
        {
            return Convert.ToInt16(s);
        }
    }
}
