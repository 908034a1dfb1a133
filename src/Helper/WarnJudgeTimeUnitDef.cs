/*
 * Maps warning judge time unit codes 0 to 3 to localized resource labels and back. Unknown codes
 * or text fall back to seconds, so neither direction throws.
 */
using System;

namespace IXDAZO.Helper
{
    class WarnJudgeTimeUnitDef
    {
        /// <summary>
        /// Codes for milliseconds, seconds, minutes and hours, in that order; both lookups test
        /// them in this same order.
        /// </summary>
        public static Byte TimeMiliSec_b = 0;
        public static Byte TimeSec_b = 1;
        public static Byte TimeMin_b = 2;
        public static Byte TimeHour_b = 3;

        //ミリ秒
        //秒
        //分
        //時間
        public static string RetCnvData(Byte d)
        {
            if (d == TimeMiliSec_b)
            {
                return IXDAZO.Properties.Resources.TimeMiliSec;
            }
            if (d == TimeSec_b)
            {
                return IXDAZO.Properties.Resources.TimeSec;
            }
            if (d == TimeMin_b)
            {
                return IXDAZO.Properties.Resources.TimeMin;
            }
            if (d == TimeHour_b)
            {
                return IXDAZO.Properties.Resources.TimeHour;
            }

            // Codes above 3 show as the seconds label, so writing that label back stores 1.
            return IXDAZO.Properties.Resources.TimeSec;
        }

        public static byte RetCnvData(string s)
        {
            // Labels are read from resources on each call, so matching follows the current
            // resource culture; text in another language falls through to seconds.
            if (s == IXDAZO.Properties.Resources.TimeMiliSec)
            {
                return TimeMiliSec_b;
            }
            if (s == IXDAZO.Properties.Resources.TimeSec)
            {
                return TimeSec_b;
            }
            if (s == IXDAZO.Properties.Resources.TimeMin)
            {
                return TimeMin_b;
            }
            // Hours alone also accept the TimeHourEN resource, so that text also maps to 3.
            if (s == IXDAZO.Properties.Resources.TimeHour || s == IXDAZO.Properties.Resources.TimeHourEN)
            {
                return TimeHour_b;
            }

            return TimeSec_b;
        }
    }
}
