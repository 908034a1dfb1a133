/*
 * Shows a warning start time as a current-culture short date plus long time, built by
 * MyCommonUty.ChgTimeSRToDateTime from the two offsets, or the invalid-data resource string for 0.
 */
using System;

namespace IXDAZO.Helper
{
    class LimitWarnStartTimeDef
    {
        public static string RetCnvData(uint d, int utcofs, int smtm)
        {
            // A raw 0 is shown as invalid data and never reaches the date conversion.
            if (d != 0)
            {
                DateTime dt = MyCommonUty.ChgTimeSRToDateTime(d, utcofs, smtm);
                
                
                return (dt.ToShortDateString() + " " + dt.ToLongTimeString());
            }
            else
            {
                return (Properties.Resources.Invalid_Data_String);
            }
        }

        public static uint RetCnvData(string s)
        {
            return (0);
        }
    }
}
