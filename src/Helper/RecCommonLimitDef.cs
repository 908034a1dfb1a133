/*
 * Converts lower and upper limits between a fixed-point integer counted in MicroUnit steps and
 * text with three decimals.
 */
using System;

namespace IXDAZO.Helper
{
    class RecCommonLimitDef
    {
        //下限温度、上限温度の変換処理
        public static string RetCnvData(Int32 d)
        {
            // Dividing by MicroUnit restores the real value; "f3" rounds the display to three
            // decimals whatever MicroUnit is.
            return (string.Format("{0:f3}", (((double)d / IXDAZO.Properties.Settings.Default.MicroUnit))));
        }

        public static Int32 RetCnvData(string s)
        {
            double d = 0;

            if(double.TryParse(s, out d))
            {
                if(s.Length > 0)
                {
                    d *= IXDAZO.Properties.Settings.Default.MicroUnit;

                    // The cast below truncates toward zero, so a product such as 1004.9999999 from
                    // binary rounding would lose one unit; nudging away from zero keeps it at
                    // 1005.
                    if(d > 0)
                    {
                        d += 0.000001;
                    }
                    else if(d < 0)
                    {
                        d -= 0.000001;
                    }
                }
                return ((Int32)d);
            }
            else
            {
                // Unparsable text returns 0 because TryParse resets d on failure.
                return ((Int32)d);
            }
        }
    }
}
