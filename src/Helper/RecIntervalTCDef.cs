/*
 * Converts recording intervals for a narrower list than RecIntervalDef, the 18 intervals from 100
 * ms to 60 min. The int direction tests the value against this class's millisecond fields but
 * returns RecIntervalDef's labels; the string direction tests and returns RecIntervalDef's fields
 * only. Intervals below 100 ms are not recognised: 50 displays as "1 sec." and "50 msec." converts
 * to 1000. Unknown input in either direction falls back to the one-second entry.
 */
namespace IXDAZO.Helper
{
    //トリガ数カウント開始設定_数値変換処理
    class RecIntervalTCDef
    {
        public static string _100msec = "100 msec.";
        public static string _200msec = "200 msec.";
        public static string _500msec = "500 msec.";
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
        /// Same millisecond numbers as RecIntervalDef's matching fields, e.g. _1min_b is 60000; the
        /// int lookup below reads these, not RecIntervalDef's.
        /// </summary>
        public static int _100msec_b = 100;
        public static int _200msec_b = 200;
        public static int _500msec_b = 500;
        /// <summary>
        /// The one-second pair is the fallback of both lookups in this class.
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
            // Matching uses this class's fields, yet the returned text comes from RecIntervalDef,
            // so relabelling a field there changes what this method shows.
            if(d == _100msec_b)
            {
                return RecIntervalDef._100msec;
            }
            if(d == _200msec_b)
            {
                return RecIntervalDef._200msec;
            }
            if(d == _500msec_b)
            {
                return RecIntervalDef._500msec;
            }
            if(d == _1sec_b)
            {
                return RecIntervalDef._1sec;
            }
            if(d == _2sec_b)
            {
                return RecIntervalDef._2sec;
            }
            if(d == _5sec_b)
            {
                return RecIntervalDef._5sec;
            }
            if(d == _10sec_b)
            {
                return RecIntervalDef._10sec;
            }
            if(d == _15sec_b)
            {
                return RecIntervalDef._15sec;
            }
            if(d == _20sec_b)
            {
                return RecIntervalDef._20sec;
            }
            if(d == _30sec_b)
            {
                return RecIntervalDef._30sec;
            }
            if(d == _1min_b)
            {
                return RecIntervalDef._1min;
            }
            if(d == _2min_b)
            {
                return RecIntervalDef._2min;
            }
            if(d == _5min_b)
            {
                return RecIntervalDef._5min;
            }
            if(d == _10min_b)
            {
                return RecIntervalDef._10min;
            }
            if(d == _15min_b)
            {
                return RecIntervalDef._15min;
            }
            if(d == _20min_b)
            {
                return RecIntervalDef._20min;
            }
            if(d == _30min_b)
            {
                return RecIntervalDef._30min;
            }
            if(d == _60min_b)
            {
                return RecIntervalDef._60min;
            }
            // RecIntervalDef's 2, 5, 10, 20 and 50 ms counts have no entry here, so they also show
            // as "1 sec.".
            return RecIntervalDef._1sec;
        }

        /// <summary>
        /// Text is compared only with RecIntervalDef's labels and the result is RecIntervalDef's
        /// count, so "2 min." gives 120000 even if this class's _2min_b were reassigned.
        /// </summary>
        public static int RetCnvData(string s)
        {
            // Exact ordinal comparison: the label must match character for character, including
            // the trailing period.
            if(s == RecIntervalDef._100msec)
            {
                return RecIntervalDef._100msec_b;
            }
            if(s == RecIntervalDef._200msec)
            {
                return RecIntervalDef._200msec_b;
            }
            if(s == RecIntervalDef._500msec)
            {
                return RecIntervalDef._500msec_b;
            }
            if(s == RecIntervalDef._1sec)
            {
                return RecIntervalDef._1sec_b;
            }
            if(s == RecIntervalDef._2sec)
            {
                return RecIntervalDef._2sec_b;
            }
            if(s == RecIntervalDef._5sec)
            {
                return RecIntervalDef._5sec_b;
            }
            if(s == RecIntervalDef._10sec)
            {
                return RecIntervalDef._10sec_b;
            }
            if(s == RecIntervalDef._15sec)
            {
                return RecIntervalDef._15sec_b;
            }
            if(s == RecIntervalDef._20sec)
            {
                return RecIntervalDef._20sec_b;
            }
            if(s == RecIntervalDef._30sec)
            {
                return RecIntervalDef._30sec_b;
            }
            if(s == RecIntervalDef._1min)
            {
                return RecIntervalDef._1min_b;
            }
            if(s == RecIntervalDef._2min)
            {
                return RecIntervalDef._2min_b;
            }
            if(s == RecIntervalDef._5min)
            {
                return RecIntervalDef._5min_b;
            }
            if(s == RecIntervalDef._10min)
            {
                return RecIntervalDef._10min_b;
            }
            if(s == RecIntervalDef._15min)
            {
                return RecIntervalDef._15min_b;
            }
            if(s == RecIntervalDef._20min)
            {
                return RecIntervalDef._20min_b;
            }
            if(s == RecIntervalDef._30min)
            {
                return RecIntervalDef._30min_b;
            }
            if(s == RecIntervalDef._60min)
            {
                return RecIntervalDef._60min_b;
            };
            // Unmatched, empty or null text returns 1000, so a sub-100 ms label taken from
            // RecIntervalDef comes back as one second.
            return RecIntervalDef._1sec_b;
        }
    }
}
