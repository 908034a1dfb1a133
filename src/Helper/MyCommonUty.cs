/*
 * Static helpers shared across the program: resource lookup, conversion between DateTime and a
 * 32-bit count of seconds since the Unix epoch, creation of the save and documents folders, string
 * and byte-array conversion at one or two bytes per character, numeric checks, a Startup-folder
 * shortcut toggle and trimming of decimal text. The methods keep no state of their own; the folder
 * helper reads FileData.mySaveFolder. Both time directions use the same epoch, so a count made by
 * ChgDateTimeToSR is turned back by ChgTimeSRToDateTime.
 */
using Microsoft.Win32;
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows;


namespace IXDAZO.Helper
{
    class MyCommonUty
    {
        /// <summary>
        /// Builds a new ResourceManager on every call for the named resource set in the executing
        /// assembly; GetString returns null when the key is absent.
        /// </summary>
        public static string ReadResx(string baseName, string key)
        {
            ResourceManager rm = new ResourceManager(baseName, Assembly.GetExecutingAssembly());

            return rm.GetString(key);
        }
        /// <summary>
        /// Counts whole seconds from the epoch to dtTime. The subtraction ignores DateTime.Kind, so
        /// dtTime is counted as given, and the cast drops fractions (1.9 s gives 1).
        /// </summary>
        public static UInt32 ChgDateTimeToSR(DateTime dtTime)
        {
            // Drops cached time-zone data so that later local-time conversions read the current
            // system settings.
            TimeZoneInfo.ClearCachedData();
            DateTime dtSt = new DateTime(1970, 1, 1, 0, 0, 0);
            var tsdata = dtTime - dtSt;
            UInt32 utSec;

            // Times at or before the epoch give 0 instead of a negative count.
            if (tsdata.TotalSeconds > 0)
            {
                utSec = ((UInt32)tsdata.TotalSeconds);
            }
            else
            {
                utSec = 0;
            }
            return utSec;
        }

        /// <summary>
        /// Shifts the span by utcoffs and sumtm before converting, with no clamp at zero: 01:00 on
        /// the epoch day with a nine-hour utcoffs and zero sumtm gives 3600 + 32400 = 36000.
        /// </summary>
        public static UInt32 ChgDateTimeToSR_Local(DateTime dtTime, TimeSpan utcoffs, TimeSpan sumtm)
        {
            DateTime dtSt = new DateTime(1970, 1, 1, 0, 0, 0);
            var tsdata = dtTime - dtSt + utcoffs + sumtm;
            UInt32 utSec = ((UInt32)tsdata.TotalSeconds);

            return utSec;
        }

        /// <summary>
        /// utcofs and smtm are seconds added to sr4Data, and the result is marked UTC. The sum is
        /// done in long, so a negative offset larger than sr4Data does not wrap the unsigned value;
        /// 3600 with utcofs 32400 gives 10:00 on the epoch day.
        /// </summary>
        public static DateTime ChgTimeSRToDateTime(UInt32 sr4Data, int utcofs, int smtm)
        {
            DateTime dtSt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            dtSt = dtSt.AddSeconds((double)((long)sr4Data + utcofs + smtm));
            return dtSt;
        }

        /// <summary>
        /// The stamp is taken as the user's own time, so no offsets are applied.
        /// </summary>
        public static DateTime ChgTimeSRToDateTime(UInt32 sr4Data)
        {
            return ChgTimeSRToDateTime(sr4Data, 0, 0);
        }

        // 保存フォルダの下にpathで指定したフォルダがなければ生成する。
        public static bool MakeXmlDataDirectory(string path, string idName)
        {
            bool ret = false;
            // path is read before the try, so it must not be null; an empty path means the save
            // folder itself, otherwise path is joined with a backslash.
            string directory = FileData.mySaveFolder;
            // Pathで指定したディレクトリが存在しなければ、ディレクトリを作ります

            if (path.Length != 0)
            {
                directory = directory + "\\" + path;
            }

            // Returns true when the folder already exists or was created; any exception from the
            // check or the creation is swallowed and gives false.
            try
            {
                if (!Directory.Exists(directory))
                {
                    // ディレクトリが存在していなければ、ディレクトリを作る
                    Directory.CreateDirectory(directory);
                }
                ret = true;
            }
            catch
            {
                // フォルダ作成エラーなので、保存終了
            }
            return ret;
        }

        /* Byte配列 から string 型に変換する
        * byte[4]のような4つのバイト配列を文字列に変換するとき、
        * Encoding.××.GetString()　を使う場合、４要素の配列が入ったまま変換されてしまい、文字列としては見た感じ同じでもNULLが入ってしまい、
        * 期待するような結果にならないことがありました。。。
        */
        public static string ConvertBytesToStr(byte[] bytes, ByteSize byteSize)
        {
            char[] wk;

            // One: each byte becomes the char with the same code, so zero bytes stay in the result
            // as '\0' characters.
            if (byteSize == ByteSize.One)
            {
                wk = new char[bytes.Length];
                for (int i = 0; i < bytes.Length; i++)
                {
                    wk[i] = Convert.ToChar(bytes[i]);
                }
            }
            else
            {
                // Two: bytes are read in pairs in machine byte order; the length is halved with
                // integer division, so a trailing odd byte is dropped and 5 bytes give 2 chars.
                wk = new char[bytes.Length / 2];
                int ii = 0;
                for (int i = 0; i < wk.Length; i++)
                {
                    wk[i] = BitConverter.ToChar(bytes, ii);
                    ii += 2;
                }
            }
            return new string(wk);
        }
        public static byte[] ConvertStrToBytes(string str, ByteSize byteSize)
        {
            byte[] ret;
            byte[][] wkb;

            char[] wk = str.ToCharArray(0, str.Length);

            // One: keeps only the first of the two bytes BitConverter gives for each char, the low
            // byte on a little-endian machine, so 'A' gives 0x41 and the high byte of wider
            // characters is not kept.
            if (byteSize == ByteSize.One)
            {
                ret = new byte[str.Length];
                wkb = new byte[str.Length][];

                for (int i = 0; i < wk.Length; i++)
                {
                    wkb[i] = BitConverter.GetBytes(wk[i]);
                    ret[i] = wkb[i][0];
                }
            }
            else
            {
                // Two: every char takes two bytes in machine order, so n chars give 2n bytes.
                ret = new byte[str.Length * 2];
                wkb = new byte[str.Length * 2][];

                int ii = 0;
                for (int i = 0; i < wk.Length; i++)
                {
                    wkb[i] = BitConverter.GetBytes(wk[i]);
                    for (int iii = 0; iii < wkb[i].Length; iii++)
                    {
                        ret[ii + iii] = wkb[i][iii];
                    }
                    ii += 2;
                }
            }
            return ret;
        }

        /// <summary>
        /// Chooses how many bytes stand for one character in the two conversion methods.
        /// </summary>
        public enum ByteSize
        {
            One = 0,
            Two = 1,
        }


        /// <summary>
        /// NumberStyles.Any with a null provider uses the current culture and accepts signs,
        /// currency symbols, thousands separators, parentheses and exponents, so "(1,000)" counts
        /// as numeric.
        /// </summary>
        public static bool IsNumeric(String stTarget)
        {
            double result;
            return double.TryParse(stTarget, NumberStyles.Any, null, out result);
        }

        /// <summary>
        /// 文字列が数値に変換できるかどうか調べる
        /// </summary>
        /// <param name="oTarget">調べる文字列</param>
        /// <returns>判定結果</returns>
        public static bool IsNumeric(Object oTarget)
        {
            // oTarget must not be null, since ToString is called on it.
            return IsNumeric(oTarget.ToString());
        }

        public static string GetMyDocumentFolder(string folderName)
        {// Mydocumentの中に当アプリ格納用のフォルダなければ作る
            // An empty folderName is replaced by a fixed subfolder of the user's documents folder;
            // in either case any missing folders are created and the path is returned.
            if (folderName.Length == 0)
            {
                folderName = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                folderName += "\\FenteVia Corp\\MCR";
            }
            // 格納用のフォルダがなければ作る
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }

            return folderName;
        }


        // IWshRuntimeLibraryを追加しておく必要があります
        public static void CreateAutoStartShortcut(Boolean createFlag)
        {
            // インストールした時のショートカット名はProperties.Resources.Titleと勘違いするかもしれないけど、リソースファイルで変わるので、これで合わせるのがよい
            string shortcutPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup),
                                         Properties.Resources.Title + ".lnk");

            // Both branches use the same resource-based file name, so a delete removes the
            // shortcut a create made. true writes or overwrites a shortcut that runs this
            // executable with the /s argument; false deletes it, which is no error if it is
            // already gone.
            string targetPath = System.Windows.Forms.Application.ExecutablePath;
            if (createFlag)
            {
                IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShellClass();
                IWshRuntimeLibrary.IWshShortcut shortcut =
                (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutPath);
                //ターゲットのファイルのパスを指定
                shortcut.TargetPath = targetPath;

                shortcut.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
                shortcut.Arguments = "/s";//引数を追加
                //ショートカットを作成
                shortcut.Save();
                // Only a COM object is released; ReleaseComObject throws for any other.
                if (Marshal.IsComObject(shortcut))
                {
                    Marshal.ReleaseComObject(shortcut);
                }
            }
            else
            {
                File.Delete(shortcutPath);
            }
        }

        //Table#1 リストの少数第四位以下をカットする。
        public static string CutDecimalPoint(string s)
        {
            // Copies characters up to the third digit after a point: cnt becomes 1 at the point,
            // counts each later character, and the loop stops once cnt is above 3. "12.34567"
            // gives "12.345"; text without a point comes back whole, and a second point resets the
            // count.
            string ret = "";
            int cnt = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i].ToString() == ".")
                {
                    cnt = 1;
                }
                else if (cnt > 3)
                {
                    break;
                }
                else if (cnt > 0)
                {
                    cnt++;
                }
                ret += s[i].ToString();
            }

            return ret;
        }
    }
}
