/*
 * Converts the record end time as a raw unsigned 32-bit value to and from decimal text; empty,
 * non-numeric, negative or too-large text yields 0.
 */
using System;

namespace IXDAZO.Helper
{
    class RecEndTrigger_EndToTimeDef
    {
        //記録を終了する時刻変換処理
        public static string RetCnvData(UInt32 d)
        {
            return d.ToString();
        }

        public static UInt32 RetCnvData(string s)
        {
            UInt32 d = 0;

            if(UInt32.TryParse(s, out d))
            {
                return s.Length > 0 ? d : 0;
            }
            else
            {
                return 0;
            }
        }

    }
}
