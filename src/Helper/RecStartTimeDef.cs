/*
 * Formats a recording start time for display, mapping the zero value to the invalid-data text.
 */
using System;

namespace IXDAZO.Helper
{
    class RecStartTimeDef
    {
        /// <summary>
        /// 記録開始時刻(1970年からの秒)の表示文字列。0は開始時刻なしで、無効データの文字列を返す。
        /// </summary>
        public static string RetCnvData(uint d)
        {
            if (d != 0)
            {
                DateTime dt = MyCommonUty.ChgTimeSRToDateTime(d, 0, 0);
                // Date and time use the current culture's short date and long time patterns.
                return (dt.ToShortDateString() + " " + dt.ToLongTimeString());
            }
            else
            {
                return (Properties.Resources.Invalid_Data_String);
            }
        }
    }
}
