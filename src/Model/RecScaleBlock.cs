/*
 * Holds the slope, offset and apply-flag settings for the mm data display format, each as a table
 * value plus a display value. The slope and offset blocks convert an input string into a double
 * through their Def classes. The slope's display text is reformatted with the MaxEffective_Number
 * setting, while the offset keeps the input text as typed. The flag block stores a
 * RecCommonFlagEnum with its byte and maps the flag to a resource text. Every setter updates both
 * properties before passing the type, display value and table value to the inherited TraceData.
 */
using IXDAZO.Helper;
using IXDAZO.Func;

namespace IXDAZO.Model
{
    /// <summary>
    /// mmデータ表示フォーマット勾配データ構造体
    /// </summary>
    public class RecScaleSlopeBlock : MyDebugTrace
    {
        #region 初期化処理
        /// <summary>
        /// mmデータ表示フォーマット勾配データクラスのコンストラクタ
        /// </summary>
        public RecScaleSlopeBlock()
        {

        }

        /// <summary>
        /// mmデータ表示フォーマット勾配データクラスのコンストラクタ
        /// </summary>
        /// <param name="d">mmデータ表示フォーマット勾配</param>
        public RecScaleSlopeBlock(RecScaleSlopeBlock d)
        {
            // Copies all three properties, including the channel number, which no setter here
            // changes.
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
        public double tableData { get; set; }
        /// <summary>
        /// 表示データ
        /// </summary>
        public string dispData { get; set; }
        #endregion

        #region 関数
        /// <summary>
        /// 勾配文字列入力
        /// </summary>
        /// <param name="s">勾配文字列</param>
        public void SetCnvData(string s)
        {
            // tableData is converted from the raw input while dispData is the reformatted text, so
            // the shown string may differ from what was entered.
            tableData = RecScaleSlopeDef.RetCnvData(s);
            dispData = MyUty.AdjustScaleString(s, Properties.Settings.Default.MaxEffective_Number);
            TraceData(this.GetType(), dispData, tableData);
        }
        #endregion
    }

    /// <summary>
    /// mmデータ表示フォーマットオフセットデータ構造体
    /// </summary>
    public class RecScaleOffsetBlock : MyDebugTrace
    {
        #region 初期化処理
        /// <summary>
        /// mmデータ表示フォーマットオフセットデータクラスのコンストラクタ
        /// </summary>
        public RecScaleOffsetBlock()
        {

        }

        /// <summary>
        /// mmデータ表示フォーマットオフセットデータクラスのコンストラクタ
        /// </summary>
        /// <param name="d">mmデータ表示フォーマットオフセット</param>
        public RecScaleOffsetBlock(RecScaleOffsetBlock d)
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
        public double tableData { get; set; }
        /// <summary>
        /// 表示データ
        /// </summary>
        public string dispData { get; set; }
        #endregion

        #region 関数
        /// <summary>
        /// オフセット文字列入力
        /// </summary>
        /// <param name="s">オフセット文字列</param>
        public void SetCnvData(string s)
        {
            tableData = RecScaleOffsetDef.RetCnvData(s);
            // Unlike the slope block, the input string is kept unchanged for display.
            dispData = s;
            TraceData(this.GetType(), dispData, tableData);
        }
        #endregion
    }

    /// <summary>
    /// mmデータ表示フォーマット勾配・オフセット適用フラグデータ構造体
    /// </summary>
    public class RecScaleChangeFlagBlock : MyDebugTrace
    {
        #region 初期化処理
        /// <summary>
        /// mmデータ表示フォーマット勾配・オフセット適用フラグデータクラスのコンストラクタ
        /// </summary>
        public RecScaleChangeFlagBlock()
        {
        }

        /// <summary>
        /// mmデータ表示フォーマット勾配・オフセット適用フラグデータクラスのコンストラクタ
        /// </summary>
        /// <param name="d">mmデータ表示フォーマット勾配・オフセット適用フラグ</param>
        public RecScaleChangeFlagBlock(RecScaleChangeFlagBlock d)
        {
            // Copies the channel, table byte and flag as plain values.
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
        /// 勾配・オフセット適用フラグをEnum⇔文字列変換
        /// </summary>
        /// <returns>勾配・オフセット適用フラグ⇔文字列</returns>
        public string CnvEnum()
        {
            // ON maps to the Execute resource text and OFF to NotExecute. Any other enum value
            // falls through to Invalid.
            if (dispData == RecCommonFlagEnum.ON)
                return Properties.Resources.Execute;
            else if (dispData == RecCommonFlagEnum.OFF)
                return Properties.Resources.NotExecute;

            return Properties.Resources.Invalid;
        }

        /// <summary>
        /// 勾配・オフセット適用フラグ入力（enum⇒文字）
        /// </summary>
        /// <param name="enum_d">勾配・オフセット適用フラグ</param>
        public void SetCnvData(RecCommonFlagEnum enum_d)
        {
            // Stores the enum's numeric value as the table byte.
            tableData = (byte)enum_d;
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// 勾配・オフセット適用フラグ入力（byte⇒文字）
        /// </summary>
        /// <param name="d">勾配・オフセット適用フラグ</param>
        public void SetCnvData(object d)
        {
            // d must be a boxed byte; unboxing a boxed int or any other type throws
            // InvalidCastException. The display value is the enum value with that number even when
            // no named member matches, in which case CnvEnum returns Invalid.
            tableData = (byte)d;
            dispData = (RecCommonFlagEnum)(byte)d;
            TraceData(this.GetType(), dispData, tableData);
        }
        #endregion
    }
}
