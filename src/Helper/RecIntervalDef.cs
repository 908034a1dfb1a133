/*
 * Maps recording intervals between millisecond counts and English display labels through 23 label
 * and value pairs held in public static fields. Each lookup walks the pairs from shortest to
 * longest with exact comparisons and returns the partner field, so every listed pair converts both
 * ways. Anything unlisted maps to the one-second entry in either direction, so no call throws or
 * returns null. RecIntervalTCDef reads these same labels and values, so editing a field here
 * changes its results as well.
 */
namespace IXDAZO.Helper
{
    class RecIntervalDef
    {
        /// <summary>
        /// Display labels; the string lookup compares with == (ordinal, case-sensitive), so text
        /// must match exactly, including the single space and the trailing period.
        /// </summary>
        public static string _2msec = "2 msec.";
        public static string _5msec = "5 msec.";
        public static string _10msec = "10 msec.";
        public static string _20msec = "20 msec.";
        public static string _50msec = "50 msec.";
        public static string _100msec = "100 msec.";
        public static string _200msec = "200 msec.";
        public static string _500msec = "500 msec.";
        /// <summary>
        /// This label is also what the int lookup returns for any count it does not know.
        /// </summary>
        public static string _1sec = "1 sec.";
        public static string _2sec = "2 sec.";
        public static string _5sec = "5 sec.";
        public static string _10sec = "10 sec.";
        public static string _15sec = "15 sec.";
        public static string _20sec = "20 sec.";
        public static string _30sec = "30 sec.";
        public static string _1min = "1 min.";
        public static string _2min = "2 min.";
        public static string _5min = "5 min.";
        public static string _10min = "10 min.";
        public static string _15min = "15 min.";
        public static string _20min = "20 min.";
        public static string _30min = "30 min.";
        public static string _60min = "60 min.";

        /// <summary>
        /// Millisecond counts paired by name with the labels above, e.g. _1min_b is 60 * 1000 =
        /// 60000. The fields are not readonly, so assigning one at run time changes both lookups.
        /// </summary>
        public static int _2msec_b = 2;
        public static int _5msec_b = 5;
        public static int _10msec_b = 10;
        public static int _20msec_b = 20;
        public static int _50msec_b = 50;
        public static int _100msec_b = 100;
        public static int _200msec_b = 200;
        public static int _500msec_b = 500;
        /// <summary>
        /// 1000 ms; this value is also what the string lookup returns for unknown text.
        /// </summary>
        public static int _1sec_b = 1000;
        public static int _2sec_b = 2000;
        public static int _5sec_b = 5000;
        public static int _10sec_b = 10000;
        public static int _15sec_b = 15000;
        public static int _20sec_b = 20000;
        public static int _30sec_b = 30000;
        public static int _1min_b = 60000;
        public static int _2min_b = 120000;
        public static int _5min_b = 300000;
        public static int _10min_b = 600000;
        public static int _15min_b = 900000;
        public static int _20min_b = 1200000;
        public static int _30min_b = 1800000;
        public static int _60min_b = 3600000;

        //記録インターバル
        public static string RetCnvData(int d)
        {
            // Checks run in order and the first equal value wins; all 23 values differ, so order
            // only matters if a field is reassigned to a duplicate.
            if(d == _2msec_b)
            {
                return _2msec;
            }
            if(d == _5msec_b)
            {
                return _5msec;
            }
            if(d == _10msec_b)
            {
                return _10msec;
            }
            if(d == _20msec_b)
            {
                return _20msec;
            }
            if(d == _50msec_b)
            {
                return _50msec;
            }
            if(d == _100msec_b)
            {
                return _100msec;
            }
            if(d == _200msec_b)
            {
                return _200msec;
            }
            if(d == _500msec_b)
            {
                return _500msec;
            }
            if(d == _1sec_b)
            {
                return _1sec;
            }
            if(d == _2sec_b)
            {
                return _2sec;
            }
            if(d == _5sec_b)
            {
                return _5sec;
            }
            if(d == _10sec_b)
            {
                return _10sec;
            }
            if(d == _15sec_b)
            {
                return _15sec;
            }
            if(d == _20sec_b)
            {
                return _20sec;
            }
            if(d == _30sec_b)
            {
                return _30sec;
            }
            if(d == _1min_b)
            {
                return _1min;
            }
            if(d == _2min_b)
            {
                return _2min;
            }
            if(d == _5min_b)
            {
                return _5min;
            }
            if(d == _10min_b)
            {
                return _10min;
            }
            if(d == _15min_b)
            {
                return _15min;
            }
            if(d == _20min_b)
            {
                return _20min;
            }
            if(d == _30min_b)
            {
                return _30min;
            }
            if(d == _60min_b)
            {
                return _60min;
            }
            // Unlisted counts such as 0, 3000 or a negative value display as "1 sec.", so a value
            // read and then written back becomes 1000.
            return _1sec;
        }

        /// <summary>
        /// Reverse of the lookup above; a null or empty string matches no label, since == on
        /// strings handles null without throwing.
        /// </summary>
        public static int RetCnvData(string s)
        {
            // Comparison is exact, so "1 Sec." or "1 sec" without the period is not recognised.
            if(s == _2msec)
            {
                return _2msec_b;
            }
            if(s == _5msec)
            {
                return _5msec_b;
            }
            if(s == _10msec)
            {
                return _10msec_b;
            }
            if(s == _20msec)
            {
                return _20msec_b;
            }
            if(s == _50msec)
            {
                return _50msec_b;
            }
            if(s == _100msec)
            {
                return _100msec_b;
            }
            if(s == _200msec)
            {
                return _200msec_b;
            }
            if(s == _500msec)
            {
                return _500msec_b;
            }
            if(s == _1sec)
            {
                return _1sec_b;
            }
            if(s == _2sec)
            {
                return _2sec_b;
            }
            if(s == _5sec)
            {
                return _5sec_b;
            }
            if(s == _10sec)
            {
                return _10sec_b;
            }
            if(s == _15sec)
            {
                return _15sec_b;
            }
            if(s == _20sec)
            {
                return _20sec_b;
            }
            if(s == _30sec)
            {
                return _30sec_b;
            }
            if(s == _1min)
            {
                return _1min_b;
            }
            if(s == _2min)
            {
                return _2min_b;
            }
            if(s == _5min)
            {
                return _5min_b;
            }
            if(s == _10min)
            {
                return _10min_b;
            }
            if(s == _15min)
            {
                return _15min_b;
            }
            if(s == _20min)
            {
                return _20min_b;
            }
            if(s == _30min)
            {
                return _30min_b;
            }
            if(s == _60min)
            {
                return _60min_b;
            };
            // Unmatched text yields 1000, the same fallback as the other direction, so bad input
            // cannot be told apart from a real one-second choice.
            return _1sec_b;
        }
    }
}
