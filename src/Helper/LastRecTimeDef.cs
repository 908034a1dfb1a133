/*
 * Passes the last record time as a raw unsigned 32-bit value to and from decimal text, with no
 * date conversion.
 */
using System;

namespace IXDAZO.Helper
{
    class LastRecTimeDef
    {
        //OSから送られてきた最終記録時刻の変換
        public static string RetCnvData(uint d)
        {
            return (d.ToString());
        }

        public static uint RetCnvData(string s)
        {
            return Convert.ToUInt32(s);
        }
    }
}
