/*
 * Holds per-channel name and on/off flag data, each kept twice: as the raw table value and as the
 * value shown to the user. RecChNameBlockList and RecChFlagBlockList allocate one block per
 * channel, sized by the ChCount setting read when each list is created, and fill every slot. Name
 * blocks convert between a string and a byte table through RecChNameDef. The flag list packs and
 * unpacks the channel flags as the bits of one byte, with bit i standing for channel i. Each
 * setter updates both properties and then passes the type, display value and table value to the
 * inherited TraceData.
 */
using System;
using System.Collections;
using IXDAZO.Helper;

namespace IXDAZO.Model
{
    /// <summary>
    /// ch名の配列クラス
    /// </summary>
    public class RecChNameBlockList
    {
        public RecChNameBlock[] array = new RecChNameBlock[Properties.Settings.Default.ChCount];

        /// <summary>
        /// ch名の配列クラスのコンストラクタ
        /// </summary>
        public RecChNameBlockList()
        {
            // Fills every slot with a block holding an empty byte table and an empty string, so
            // indexing by channel never meets a null entry.
            for (int i = 0; i < Properties.Settings.Default.ChCount; i++)
            {
                array[i] = new RecChNameBlock();
            }
        }
    }

    /// <summary>
    /// ch名のクラス
    /// </summary>
    public class RecChNameBlock : MyDebugTrace
    {
        /// <summary>
        /// ch名のクラスの初期化
        /// </summary>
        public RecChNameBlock()
        {
            // Starts with an empty table and an empty string rather than null, so Length and
            // string operations work before any data is set.
            tableData = new byte[0];
            dispData = string.Empty;
        }

        /// <summary>
        /// ch名のクラスのコンストラクタ
        /// </summary>
        /// <param name="d">ch名</param>
        public RecChNameBlock(RecChNameBlock d)
        {
            // The byte array is assigned by reference, so the copy and the source share one table
            // until either is given a new array.
            tableData_ch = d.tableData_ch;
            tableData = d.tableData;
            dispData = d.dispData;
        }
        #region プロパティ
        /// <summary>
        /// テーブルデータ_チャンネル
        /// </summary>
        public byte tableData_ch { get; set; }
        /// <summary>
        /// テーブルデータ
        /// </summary>
        public byte[] tableData { get; set; }
        /// <summary>
        /// 表示データ
        /// </summary>
        public string dispData { get; set; }
        #endregion

        #region 関数
        /// <summary>
        /// データ入力
        /// </summary>
        /// <param name="s">ch名</param>
        public void SetCnvData(string s)
        {
            // The display string is stored before the null check, so when conversion returns null,
            // dispData still holds the input while tableData is null, and the trace call is
            // skipped.
            tableData = RecChNameDef.RetCnvData(s);
            dispData = s;

            if (tableData == null) return;

            TraceData(this.GetType(), dispData, tableData);
        }
        
        /// <summary>
        /// データ入力
        /// </summary>
        /// <param name="d">ch名</param>
        public void SetCnvData(object d)
        {
            // d must be a byte array; the cast throws for any other type.
            tableData = (byte[])d;

            //'00'データの位置は入力バイト数+末尾データ1バイト分は条件判定しないので、ここで除外
            ArrayList ali = new ArrayList();
            // Copies bytes up to the first zero. For example, a four-byte table whose third byte
            // is zero gives a two-byte array, and a table with no zero is copied whole. The full
            // table, zeros included, stays in tableData.
            for (int i = 0; i < tableData.Length; i++)
            {
                if (tableData[i] == 0) break;
                ali.Add(tableData[i]);
            }
            byte[] ba_d = (byte[])ali.ToArray(typeof(byte));
            // The display string is converted from the trimmed bytes only.
            dispData = RecChNameDef.RetCnvData(ba_d);
            TraceData(this.GetType(), dispData, tableData);
        }
        #endregion
    }

    /// <summary>
    /// ch適用フラグデータ構造体
    /// </summary>
    public class RecChFlagBlockList
    {
        public RecChFlagBlock[] array = new RecChFlagBlock[Properties.Settings.Default.ChCount];

        /// <summary>
        /// ch適用フラグデータのコンストラクタ
        /// </summary>
        public RecChFlagBlockList()
        {
            for (int i = 0; i < Properties.Settings.Default.ChCount; i++)
            {
                array[i] = new RecChFlagBlock();
            }
        }

        /// <summary>
        /// フラグ「ＯＮ」チャンネルの数を返却
        /// </summary>
        /// <returns>フラグ「ＯＮ」チャンネルの数</returns>
        public int RetValidChFlagCount()
        {
            int cnt = 0;
            foreach (RecChFlagBlock rcfb in array)
            {
                // Counts by the raw table value, while RecValidChCount counts by the display
                // value; the two agree only when both were set together, as SetChFlagData and
                // SetCnvData do.
                if (rcfb.tableData == 1) cnt++;
            } 

            return cnt;
        }

        /// <summary>
        /// chごとのフラグ状態の値を取る
        /// </summary>
        /// <returns>byte、フラグ</returns>
        public byte RetChFlagData()
        {
            byte flag_d = 0x00;
            // Builds a bit mask from the raw values: with channels 0 and 2 set to 1, the result is
            // 1 + 4 = 5.
            for (int i = 0; i < array.Length; i++)
            {
                //チャンネルが有効のときは、2のn乗の値で加算
                if (array[i].tableData == 1)
                {
                    flag_d += (byte)Math.Pow(2, i);
                }
            }
            return flag_d;
        }

        /// <summary>
        /// chごとのフラグ状態を設定する
        /// </summary>
        /// <param name="d">合計値</param>
        public void SetChFlagData(byte d)
        {
            // Reverses RetChFlagData. For d = 5, channels 0 and 2 get table value 1 and the enum
            // value numbered 1, and every other channel gets 0 and OFF. Only the low ChCount bits
            // of d are read.
            for (int i = 0; i < Properties.Settings.Default.ChCount; i++)
            {
                //chごとの状態を確認するため、ch数分8wビットの値だけビット比較
                if ((d & (int)Math.Pow(2, i)) != 0x00)
                {
                    array[i].tableData = 1;
                    array[i].dispData = (RecCommonFlagEnum)array[i].tableData;
                }
                else
                {
                    array[i].tableData = 0;
                    array[i].dispData = RecCommonFlagEnum.OFF;
                }
            }
        }

        /// <summary>
        /// ch名の連結
        /// </summary>
        /// <returns>ch名の連結</returns>
        public string RecChFlagStr()
        {
            string s = string.Empty;
            for (int i = 0; i < Properties.Settings.Default.ChCount; i++)
            {
                // Channel numbers are shown one-based: with channels 0 and 2 ON this builds
                // "Ch.1/3/", and the trailing slash is removed below, giving "Ch.1/3". With none
                // ON, the result is an empty string.
                if (array[i].dispData == RecCommonFlagEnum.ON)
                {
                    if (s.Length == 0) s = "Ch.";
                    s = s + (i + 1).ToString() + "/";
                }
            }
            if (s.Length > 0) s = s.Remove(s.Length - 1);

            return s;
        }

        /// <summary>
        /// chごとのフラグ状態の値（表示データから確認）をとる
        /// </summary>
        /// <returns>int、フラグ</returns>
        public int RecValidChCount()
        {
            int flag_d = 0;
            // Counts only the channels whose display value is ON, ignoring tableData.
            for (int i = 0; i < Properties.Settings.Default.ChCount; i++)
            {
                //チャンネルが使用中のとき、カウンタ数++
                if (array[i].dispData == RecCommonFlagEnum.ON)
                {
                    flag_d++;
                }
            }
            return flag_d;

        }
    }

    /// <summary>
    /// ch適用フラグ構造体
    /// </summary>
    public class RecChFlagBlock : MyDebugTrace
    {
        #region 初期化処理
        /// <summary>
        /// ch適用フラグのコンストラクタ
        /// </summary>
        public RecChFlagBlock()
        {

        }

        /// <summary>
        /// ch適用フラグのコンストラクタ
        /// </summary>
        /// <param name="d">ch適用フラグ</param>
        public RecChFlagBlock(RecChFlagBlock d)
        {
            tableData_ch = d.tableData_ch;
            tableData = d.tableData;
            dispData = d.dispData;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// テーブルデータ_チャンネル
        /// </summary>
        public byte tableData_ch { get; set; }
        /// <summary>
        /// テーブルデータ
        /// </summary>
        public byte tableData { get; set; }
        /// <summary>
        /// 表示データ
        /// </summary>
        public RecCommonFlagEnum dispData { get; set; }
        #endregion

        #region 関数
        /// <summary>
        /// ch適用フラグ入力
        /// </summary>
        /// <param name="enum_d">ch適用フラグの列挙体</param>
        public void SetCnvData(RecCommonFlagEnum enum_d)
        {
            // Stores the enum's numeric value as the table byte and the enum itself for display.
            tableData = (byte)enum_d;
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }
        #endregion
    }
}
