/*
 * Converts the slope and the intercept of a scaling between double and text; both classes use the
 * same code and return 0 for empty or unparsable text.
 */
namespace IXDAZO.Helper
{
    //傾きの変換処理
    class RecScaleSlopeDef
    {
        public static string RetCnvData(double d)
        {
            // ToString and TryParse both use the current culture, so text written here parses back
            // the same way on the same machine.
            return d.ToString();
        }

        public static double RetCnvData(string s)
        {
            double d = 0;

            // The default number style accepts surrounding whitespace and a sign; anything else
            // unparsable leaves d at 0.
            if(double.TryParse(s, out d))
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

    //切片の変換処理
    class RecScaleOffsetDef
    {
        public static string RetCnvData(double d)
        {
            return d.ToString();
        }

        public static double RetCnvData(string s)
        {
            double d = 0;

            // Same rules as the slope parse: failure leaves d at 0 and returns it.
            if(double.TryParse(s, out d))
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
