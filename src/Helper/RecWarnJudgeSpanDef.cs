/*
 * Converts the warning judge span between UInt32 and text, giving 0 for bad input instead of
 * throwing.
 */
using System;

namespace IXDAZO.Helper
{
    class RecWarnJudgeSpanDef
    {
        //判定時間の変換処理
        public static string RetCnvData(UInt32 d)
        {
            return d.ToString();
        }

        public static UInt32 RetCnvData(string s)
        {
            UInt32 d = 0;

            // TryParse sets d to 0 on failure, so empty, non-numeric, negative or too-large text
            // returns 0.
            if(UInt32.TryParse(s, out d))
            {
                if(s.Length <= 0)
                {
                    return 0;
                }
                else
                {
                    return d;
                }
            }
            else
            {
                return d;
            }
        }
    }
}
