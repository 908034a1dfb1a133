/*
 * Groups stateless helpers used across the screens: loading files that sit beside the executable,
 * rounding numbers to a number of significant digits, building the conversion-equation preview,
 * and converting time values between the resource-defined unit strings. The time helpers all go
 * through RetUnitMiliSec, multiply in ulong so large values cannot overflow, and treat any
 * unrecognised unit as seconds.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using IXDAZO.Helper;
using IXDAZO.Model;
using IXDAZO.Properties;

namespace IXDAZO.Func
{
    /// <summary>
    /// 共通処理(アイコン、時刻、スケール文字列、時間単位、ヘルプ)
    /// </summary>
    static class MyUty
    {
        /// <summary>
        /// 実行ファイルのフォルダにあるアイコンを読み込む
        /// </summary>
        public static ImageSource GetMainIcon(string name)
        {
            // The path is absolute, so the Uri is a file URI and the image is decoded from the
            // file beside the executable.
            return BitmapFrame.Create(new Uri(Path.Combine(ExeFolder(), name)));
        }

        public static DateTime MyDateTimeNow()
        {
            return DateTime.Now;
        }

        public static DateTime MyDateTimeUtcNow()
        {
            return DateTime.UtcNow;
        }

        /// <summary>
        /// 数値であれば有効桁数maxEffectiveに丸める。数値でない文字列はそのまま返す。
        /// </summary>
        public static string AdjustScaleString(string s, int maxEffective)
        {
            double d;
            // Parsing uses the current culture, so whether "1,5" counts as numeric depends on the
            // system settings.
            if (double.TryParse(s, out d))
            {
                return MyDoubleToString(d, maxEffective);
            }
            return s;
        }

        /// <summary>
        /// 有効桁数maxEffectiveの文字列にする。例: 2.123456, 5 → "2.1235"
        /// </summary>
        public static string MyDoubleToString(double v, int maxEffective)
        {
            // Very large or very small values switch to exponent form: 1234567 with 3 digits gives
            // "1.23E+06".
            return v.ToString("G" + maxEffective);
        }

        /// <summary>
        /// 換算式のプレビュー文字列。傾き、切片が数値でなければエラー文字列を返し、flagをOFFにする。
        /// </summary>
        public static string RetEquationString(string slope, string offset, ref RecCommonFlagEnum flag)
        {
            double dSlope, dOffset;
            // On failure only flag is changed; on success it is left as passed in.
            if (!double.TryParse(slope, out dSlope) || !double.TryParse(offset, out dOffset))
            {
                flag = RecCommonFlagEnum.OFF;
                return Resources.Error_EquationString;
            }
            // The preview uses the trimmed input text, not the parsed numbers, so "2.50" stays
            // "2.50"; slope "2" with offset "-3" becomes "y = 2x - 3".
            string strOffset = offset.Trim();
            if (strOffset.StartsWith("-"))
            {
                return "y = " + slope.Trim() + "x - " + strOffset.Substring(1);
            }
            return "y = " + slope.Trim() + "x + " + strOffset;
        }

        /// <summary>
        /// 時間の文字列を単位からミリ秒にする。数値でなければ0。
        /// </summary>
        public static uint RetMiliSecTime(string span, string unit)
        {
            uint value;
            // Empty, negative or non-numeric text all give 0.
            if (!uint.TryParse(span, out value))
            {
                return 0;
            }
            // Example: "5" in minutes gives 300000. The product is taken in ulong and clamped, so
            // 2000 hours (7,200,000,000 ms) becomes uint.MaxValue rather than wrapping.
            return (uint)Math.Min(uint.MaxValue, (ulong)value * RetUnitMiliSec(unit));
        }

        /// <summary>
        /// 判定時間が1以上、かつMaxWarnJudgeTime秒以下か
        /// </summary>
        public static bool IsJudgeTimeLimit(uint value, string unit)
        {
            // Zero is rejected for any unit; the product is compared in ulong against
            // MaxWarnJudgeTime seconds expressed in milliseconds.
            return value >= 1 && (ulong)value * RetUnitMiliSec(unit) <= (ulong)Settings.Default.MaxWarnJudgeTime * 1000;
        }

        /// <summary>
        /// 時間を割り切れる最も大きい単位で表す。isMilliSecがtrueならtimeはミリ秒、falseなら秒。
        /// 例: (false, 7200) → 2, TimeHour
        /// </summary>
        public static void RetInitAdjustTimeInfo(bool isMilliSec, ref uint time, out string unit)
        {
            string[] units = { Resources.TimeHour, Resources.TimeMin, Resources.TimeSec, Resources.TimeMiliSec };
            uint baseMiliSec = isMilliSec ? 1u : 1000u;
            unit = isMilliSec ? Resources.TimeMiliSec : Resources.TimeSec;
            // A zero time keeps the base unit, because zero would otherwise be divisible by hours
            // first.
            if (time == 0)
            {
                return;
            }
            // Units are tried largest first. For (true, 1500), 3600000 and 60000 do not divide,
            // 1000 leaves 500, and factor 1 keeps 1500 ms. For seconds input the millisecond
            // factor is 1/1000 = 0 and is skipped, but the seconds factor of 1 always divides, so
            // the loop always returns.
            foreach (string u in units)
            {
                uint factor = RetUnitMiliSec(u) / baseMiliSec;
                if (factor > 0 && time % factor == 0)
                {
                    time /= factor;
                    unit = u;
                    return;
                }
            }
        }

        /// <summary>
        /// 値がその単位で正しいか。戻り値は入力警告の表示フラグ(trueで表示)。resultにはミリ秒が入る。
        /// </summary>
        public static bool IsAdjustTimeUnit(string value, string unit, ref uint result)
        {
            uint v;
            // When the text is invalid or the milliseconds exceed uint, result is left unchanged;
            // otherwise the value cannot reach the clamp in RetMiliSecTime.
            if (!uint.TryParse(value, out v) || (ulong)v * RetUnitMiliSec(unit) > uint.MaxValue)
            {
                return true;
            }
            result = RetMiliSecTime(value, unit);
            return false;
        }

        /// <summary>
        /// 値をfromUnitからtoUnitに換算する。割り切れない、または数値でない場合はtrue(警告表示)を返す。
        /// 例: ("min", "sec", "2") → "120"
        /// </summary>
        public static bool SetChangedUnitStr(string fromUnit, string toUnit, string value, out string converted)
        {
            uint v;
            if (!uint.TryParse(value, out v))
            {
                converted = value;
                return true;
            }
            ulong miliSec = (ulong)v * RetUnitMiliSec(fromUnit);
            ulong factor = RetUnitMiliSec(toUnit);
            // converted holds the truncated quotient even when true is returned: "90" seconds to
            // minutes gives "1" with 30000 ms left over, hence the warning.
            converted = (miliSec / factor).ToString();
            return miliSec % factor != 0 || miliSec / factor > uint.MaxValue;
        }

        /// <summary>
        /// 警告判定の判定時間を本体の形式(ミリ秒)に揃える
        /// </summary>
        public static void ChangeHWAdjustWarnJudgeData(IXDAZOData d)
        {
            // Modifies d in place; nothing is returned.
            foreach (OneWarnJudgeBlockList warnJudge in d.warnJudgeBlockList.array)
            {
                warnJudge.warnJudgeTimeUnitBlock.SetCnvData(Resources.TimeMiliSec);
            }
        }

        /// <summary>
        /// 単位なし、換算なしのときのLCD単位「V」
        /// </summary>
        public static UnitItemTables CreateDefVoltUnitTables()
        {
            return UnitItem.CreateUnitItemTables("V");
        }

        public static string GetHelpPath(string chmName)
        {
            return Path.Combine(ExeFolder(), chmName);
        }

        /// <summary>
        /// ヘルプを表示する。topicUrlがnullなら先頭ページ。
        /// </summary>
        public static void ShowHelp(string path, string topicUrl)
        {
            if (topicUrl == null)
            {
                System.Windows.Forms.Help.ShowHelp(null, path);
            }
            else
            {
                System.Windows.Forms.Help.ShowHelp(null, path, System.Windows.Forms.HelpNavigator.Topic, topicUrl);
            }
        }

        private static uint RetUnitMiliSec(string unit)
        {
            // Compares against the localized resource strings. Anything matching none of them,
            // including TimeSec, yields 1000, and hours also accept the TimeHourEN spelling.
            if (unit == Resources.TimeMiliSec)
            {
                return 1;
            }
            if (unit == Resources.TimeMin)
            {
                return 60 * 1000;
            }
            if (unit == Resources.TimeHour || unit == Resources.TimeHourEN)
            {
                return 60 * 60 * 1000;
            }
            return 1000;
        }

        private static string ExeFolder()
        {
            // Location is the path of the loaded assembly file, so this gives the folder of the
            // running program.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
    }
}
