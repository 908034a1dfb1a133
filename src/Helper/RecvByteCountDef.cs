/*
 * Converts a uint byte count to decimal text and back; bad text makes Convert.ToUInt32 throw.
 */
using System;

namespace IXDAZO.Helper
{
    class RecvByteCountDef
    {
        public static string RetCnvData(uint d)
        {
            return (d.ToString());
        }

        public static uint RetCnvData(string s)
        {
            return Convert.ToUInt32(s);
        }
    }
}
