/*
 * Maps measurement range codes 0 to 4 to the labels "Auto", "±300mV", "±1.5V", "±6V" and "±24V"
 * and back. Any other code or text maps to Auto, so neither direction throws.
 */
using System;

namespace IXDAZO.Helper
{
    class RecVRangeDef
    {
        //測定レンジの変換処理
        public static string Auto = "Auto";
        public static string _300mV = "±300mV";
        public static string _1p5V = "±1.5V";
        public static string _6V = "±6V";
        public static string _24V = "±24V";

        /// <summary>
        /// Codes pair with the labels above in declaration order, and both lookups test them in
        /// that order.
        /// </summary>
        public static Byte Auto_b = 0;
        public static Byte _300mV_b = 1;
        public static Byte _1p5V_b = 2;
        public static Byte _6V_b = 3;
        public static Byte _24V_b = 4;


        public static string RetCnvData(byte d)
        {
            if(d == Auto_b)
            {
                return Auto;
            }
            if(d == _300mV_b)
            {
                return _300mV;
            }
            if(d == _1p5V_b)
            {
                return _1p5V;
            }
            if(d == _6V_b)
            {
                return _6V;
            }
            if(d == _24V_b)
            {
                return _24V;
            }
            // Codes above 4 show as "Auto", so writing that label back stores 0 instead of the
            // original code.
            return Auto;
        }

        public static byte RetCnvData(string s)
        {
            if(s == Auto)
            {
                return Auto_b;
            }
            if(s == _300mV)
            {
                return _300mV_b;
            }
            if(s == _1p5V)
            {
                return _1p5V_b;
            }
            if(s == _6V)
            {
                return _6V_b;
            }
            if(s == _24V)
            {
                return _24V_b;
            }
            // Comparison is exact: "auto" or "±300 mV" with a space fall through to Auto_b.
            return Auto_b;
        }
    }
}
