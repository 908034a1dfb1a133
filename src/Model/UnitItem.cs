/*
 * Handles the two kinds of physical unit. File units are plain strings, while LCD units are
 * fixed-width rows of one-byte character slots, with '\0' marking an empty slot. UnitItem converts
 * between the unit's byte area and those rows. The Sr* collections read their choices, one per
 * line, from files in the save folder when they are constructed.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using IXDAZO.Properties;

namespace IXDAZO.Model
{
    /// <summary>
    /// ファイルに保存する物理量の単位文字列
    /// </summary>
    public class UnitItemString
    {
        public UnitItemString()
        {
            UnitItemStr = string.Empty;
        }

        public string UnitItemStr { get; set; }

        public override string ToString()
        {
            return UnitItemStr;
        }
    }

    /// <summary>
    /// LCDの単位1文字分。'\0'は空き。
    /// </summary>
    public class UnitItemTable : INotifyPropertyChanged
    {
        private char _unitChar;

        public event PropertyChangedEventHandler PropertyChanged;

        public char UnitChar
        {
            get { return _unitChar; }
            set
            {
                // Skips the notification when the character does not change.
                if (_unitChar == value)
                    return;
                _unitChar = value;
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                    handler(this, new PropertyChangedEventArgs("UnitChar"));
            }
        }

        public void ClearItemTable()
        {
            UnitChar = '\0';
        }

        public void SetItemTable(char c)
        {
            UnitChar = c;
        }

        public override string ToString()
        {
            // An empty slot prints as a space, so every slot takes up one character when shown.
            return _unitChar == '\0' ? " " : _unitChar.ToString();
        }
    }

    /// <summary>
    /// LCDの単位。UnitHeaderSize文字分の並び。
    /// </summary>
    public class UnitItemTables : ObservableCollection<UnitItemTable>
    {
        public UnitItemTables()
        {
        }

        /// <summary>
        /// Makes a new UnitItemTable for each slot, so editing the copy never changes src.
        /// </summary>
        public UnitItemTables(UnitItemTables src)
        {
            foreach (UnitItemTable item in src)
            {
                Add(new UnitItemTable() { UnitChar = item.UnitChar });
            }
        }

        /// <summary>
        /// 単位文字が一つも入っていないか
        /// </summary>
        public static bool IsEmpty(UnitItemTables tables)
        {
            // An empty collection also counts as empty, since All is true when there are no items.
            return tables.All(item => item.UnitChar == '\0');
        }

        public override string ToString()
        {
            // Slots are joined and trailing blanks trimmed. For example, 'm','V','\0','\0' gives
            // "mV", while a blank before a character is kept.
            return string.Concat(this.Select(item => item.ToString())).TrimEnd();
        }
    }

    /// <summary>
    /// LCDの単位と本体の単位領域(1文字1バイト)の変換
    /// </summary>
    static class UnitItem
    {
        /// <summary>
        /// Creates one slot per byte, so the row is as long as the array. Each byte becomes the
        /// char with the same code, and a zero byte becomes an empty slot.
        /// </summary>
        public static UnitItemTables CreateHWByteArrayToBuff(byte[] data)
        {
            UnitItemTables tables = new UnitItemTables();
            foreach (byte b in data)
            {
                tables.Add(new UnitItemTable() { UnitChar = (char)b });
            }
            return tables;
        }

        public static byte[] CreateBuffToHWByteArray(UnitItemTables tables)
        {
            // The result is always UnitHeaderSize bytes long. Slots past that length are dropped,
            // missing slots stay zero, and a null tables gives all zeros.
            byte[] data = new byte[Settings.Default.UnitHeaderSize];
            for (int i = 0; i < data.Length && tables != null && i < tables.Count; i++)
            {
                // The char-to-byte cast keeps only the low 8 bits of the character code.
                data[i] = (byte)tables[i].UnitChar;
            }
            return data;
        }

        public static UnitItemTables CreateUnitItemTables(string s)
        {
            byte[] data = new byte[Settings.Default.UnitHeaderSize];
            // Copies at most UnitHeaderSize characters, and Encoding.ASCII turns non-ASCII
            // characters into '?'. With a size of 6, "degC" gives d, e, g, C and two empty slots,
            // and a longer line is cut off.
            Encoding.ASCII.GetBytes(s, 0, System.Math.Min(s.Length, data.Length), data, 0);
            return CreateHWByteArrayToBuff(data);
        }
    }

    /// <summary>
    /// LCD単位の一覧。保存フォルダの単位ファイル(1行1単位)から読み込む。
    /// </summary>
    class SrUnitItemTables : ObservableCollection<UnitItemTables>
    {
        public SrUnitItemTables()
        {
            // Reads the whole file during construction, so a missing file makes the constructor
            // throw.
            foreach (string line in File.ReadAllLines(Path.Combine(FileData.mySaveFolder, Resources.UnitItemLCDName)))
            {
                Add(UnitItem.CreateUnitItemTables(line));
            }
        }
    }

    /// <summary>
    /// ファイル単位の一覧。先頭は単位なし。保存フォルダの単位ファイル(1行1単位)から読み込む。
    /// </summary>
    class SrUnitItemTables_File : ObservableCollection<UnitItemString>
    {
        public SrUnitItemTables_File()
        {
            // The first, empty item is the "no unit" choice, so the line at index n of the file
            // ends up at index n+1.
            Add(new UnitItemString());
            foreach (string line in File.ReadAllLines(Path.Combine(FileData.mySaveFolder, Resources.UnitItemFileName)))
            {
                Add(new UnitItemString() { UnitItemStr = line });
            }
        }
    }
}
