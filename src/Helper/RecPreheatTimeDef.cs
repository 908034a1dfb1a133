/*
 * Converts the preheat time in minutes between UInt16 and text, giving 0 for bad input instead of
 * throwing.
 */
using System;

namespace IXDAZO.Helper
{
    class RecPreheatTimeDef
    {
        //プリヒート時間（分）の表示桁数変換
        public static string RetCnvData(UInt16 d)
        {
            return d.ToString();
        }

        public static UInt16 RetCnvData(string s)
        {
            UInt16 d = 0;

            // TryParse sets d to 0 on failure, so empty, non-numeric, negative or above-65535 text
            // returns 0.
            if(UInt16.TryParse(s, out d))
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
