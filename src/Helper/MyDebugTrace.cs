/*
 * Abstract base for trace output: the overloads taking a Type turn their arguments into text and
 * pass them to the string overload with a flag, which subclasses can override. Every path does
 * nothing unless its flag is true.
 */
using System;


namespace IXDAZO.Helper
{
    public abstract class MyDebugTrace
    {
        protected virtual void TraceData(string type, string dispdata, string tabledata)
        {
        }

        protected virtual void TraceData(string type, string dispdata, string tabledata, bool flag)
        {
            if (flag)
            {
                impTraceData(type, dispdata, tabledata);
            }
        }

        protected virtual void TraceData(Type t, object dispdata, object tabledata)
        {
        }

        protected virtual void TraceData(Type t, object dispdata, object tabledata, bool flag)
        {
            impTraceData2(t, dispdata, tabledata, flag);
        }

        protected void impTraceData(String type, String dispdata, String tabledata)
        {
        }

        /// <summary>
        /// Null data becomes an empty string, and t must be non-null when flag is true. The call
        /// goes through the virtual string overload, so an override there also receives these
        /// calls.
        /// </summary>
        protected void impTraceData2(Type t, Object dispdata, Object tabledata, bool flag)
        {
            string type = "";
            string disp = "";
            string tabl = "";
            if (flag)
            {
                type = t.ToString();
                if (dispdata != null)
                {
                    disp = dispdata.ToString();
                }
                if (tabledata != null)
                {
                    tabl = tabledata.ToString();
                }
                TraceData(type, disp, tabl, flag);
            }
        }
    }
}
