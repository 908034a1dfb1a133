/*
 * Converts this serial number between uint and decimal text, unlike SerialNumberDef's hex form;
 * bad text throws.
 */
using System;

namespace IXDAZO.Helper
{
    class SyncMasterSerialNumberDef
    {
        //ペアリングした親機のシリアル番号変換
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
