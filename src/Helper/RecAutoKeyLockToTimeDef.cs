/*
 * Converts the minutes-until-key-lock byte to text and back, giving 0 for bad input instead of
 * throwing.
 */
using System;

namespace IXDAZO.Helper
{
    class RecAutoKeyLockToTimeDef
    {
        //鍵ロックまでの時間（分）の表示桁数変換
        public static string RetCnvData(Byte d)
        {
            return d.ToString();
        }

        public static Byte RetCnvData(string s)
        {
            Byte d = 0;

            // TryParse sets d to 0 when it fails, so "abc", "" or "300" (above 255) all return 0;
            // a successful parse never sees empty text.
            if(Byte.TryParse(s, out d))
            {
                if(s.Length <= 0)
                {
                    return 0;
                }
                else
                {
                    return d;
                }
            }
            else
            {
                return d;
            }
        }
    }
}
