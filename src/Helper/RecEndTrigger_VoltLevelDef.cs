/*
 * Converts the end-trigger voltage level between an integer and text, scaling parsed text by a
 * power of ten chosen by unitFlag.
 */
using System;

namespace IXDAZO.Helper
{
    class RecEndTrigger_VoltLevelDef
    {
        //記録を終了する電圧計変換処理
        public static string RetCnvData(int d)
        {
            // The integer is formatted as it is, with no scaling back, so 1500 shows as "1500.00"
            // with two default decimals.
            return (string.Format("{0:f}", (double)d));
        }

        public static int RetCnvData(string s, int unitFlag)
        {
            double d = 0;

            if(double.TryParse(s, out d))
            {
                if(s.Length > 0)
                {
                    int digit = 6;

                    // unitFlag 1 scales by 10^3, 2 by 10^6, and any other value by 1; "1.5" with
                    // flag 1 gives 1500.
                    switch(unitFlag)
                    {
                        case 1:
                            digit = 3;
                            break;
                        case 2:
                            digit = 6;
                            break;
                        default:
                            digit = 0;
                            break;
                    }
                    d *= Math.Pow(10.0, digit);
                    // A product such as 1004.9999999 is moved a tiny amount away from zero, as in
                    // RecCommonLimitDef, so the cast does not drop it one unit.
                    if(d > 0)
                    {
                        d += 0.000001;
                    }
                    else if(d < 0)
                    {
                        d -= 0.000001;
                    }
                }
                    
                // The cast drops any fraction left after scaling: "1.2345" with flag 1 gives 1234;
                // unparsable text gives 0.
                return (Int32)d;
            }
            else
            {
                return (Int32)d;
            }
        }
    }
}
