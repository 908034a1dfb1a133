/*
 * Passes start and end times as raw unsigned 32-bit values to and from decimal text;
 * Convert.ToUInt32 throws on invalid text.
 */
using System;
using System.Windows;

namespace IXDAZO.Helper
{
    class RecStartToTimeDef
    {
        //開始時刻と終了時刻のUINT値変換処理（変換なし）
        public static string RetCnvData(UInt32 d)
        {
            return d.ToString();
        }

        public static UInt32 RetCnvData(string s)
        {
            return Convert.ToUInt32(s);
        }

    }
}
