/*
 * Converts the LCD contrast byte to decimal text and back with no scaling; Convert.ToByte throws
 * outside 0–255.
 */
using System;

namespace IXDAZO.Helper
{
    class LCDContrastDef
    {
        //無名構造体のコントールレジスタ設定とLCDコントラスト×256/24の変換処理
        public static string RetCnvData(byte d)
        {
            return (d.ToString());
        }

        public static byte RetCnvData(string s)
        {
            return Convert.ToByte(s);
        }
    }
}
