/*
 * Formats a 16-bit firmware version as hex digits with a dot before the last two, and parses plain
 * decimal text back.
 */
using System;
using System.Collections.Generic;

namespace IXDAZO.Helper
{
    class FirmVersionDef
    {
        //本機のバージョン変換
        public static string RetCnvData(UInt16 d)
        {
            // For 0x0123: "0123" loses one leading zero to "123", then becomes "1.23"; 0x0012
            // gives "012", then "0.12".
            string str = string.Format("{0:X4}", d);

            if (str[0].ToString() == "0")
            {
                str = str.Remove(0, 1);
            }

            str = str.Insert(str.Length - 2, ".");

            return str;
        }

        public static UInt16 RetCnvData(string s)
        {
            return Convert.ToUInt16(s);
        }
    }
}
