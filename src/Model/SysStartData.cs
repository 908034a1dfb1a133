/*
 * Holds the startup system settings for display language, LCD contrast and buzzer flag, each as a
 * raw byte for the table and a value for display. The language and buzzer blocks take an enum and
 * store its numeric value as the byte. The contrast block converts its input string through
 * LCDContrastDef and keeps the string for display. Each setter updates both properties and then
 * passes the type, display value and table value to the inherited TraceData. None of these blocks
 * carries a channel number.
 */
using IXDAZO.Helper;
using IXDAZO.Func;

namespace IXDAZO.Model
{
    /// <summary>
    /// 表示言語構造体
    /// </summary>
    public class DisplayLanguageBlock : MyDebugTrace
    {
        #region 初期化処理
        /// <summary>
        /// 表示言語クラスのコンストラクタ
        /// </summary>
        public DisplayLanguageBlock()
        {

        }

        /// <summary>
        /// 表示言語クラスのコンストラクタ
        /// </summary>
        /// <param name="d">表示言語</param>
        public DisplayLanguageBlock(DisplayLanguageBlock d)
        {
            // Copies both properties; there is no channel field to copy.
            tableData = d.tableData;
            dispData = d.dispData;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// テーブルデータ
        /// </summary>
        public byte tableData { get; set; }
        /// <summary>
        /// 表示データ
        /// </summary>
        public DispLanguageEnum dispData { get; set; }
        #endregion

        #region 関数
        /// <summary>
        /// 表示言語をEnum⇔文字列変換
        /// </summary>
        /// <returns>表示言語⇔文字列</returns>
        public string CnvEnum()
        {
            // Japan and English map to their resource texts. Any other value, including a number
            // cast to the enum with no named member, gives Invalid.
            if (dispData == DispLanguageEnum.Japan)
                return Properties.Resources.JapanLang;
            else if (dispData == DispLanguageEnum.English)
                return Properties.Resources.EnglishLang;

            return Properties.Resources.Invalid;
        }

        /// <summary>
        /// 表示言語入力
        /// </summary>
        /// <param name="enum_d">表示言語</param>
        public void SetCnvData(DispLanguageEnum enum_d)
        {
            // The table byte is the enum's numeric value, so it stays in step with dispData.
            tableData = (byte)enum_d;
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }
        #endregion
    }

    /// <summary>
    /// LCDコントラスト構造体
    /// </summary>
    public class LCDContrastBlock : MyDebugTrace
    {
        #region 初期化処理
        /// <summary>
        /// LCDコントラストクラスのコンストラクタ
        /// </summary>
        public LCDContrastBlock()
        {

        }

        /// <summary>
        /// LCDコントラストクラスのコンストラクタ
        /// </summary>
        /// <param name="d">LCDコントラスト</param>
        public LCDContrastBlock(LCDContrastBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// テーブルデータ
        /// </summary>
        public byte tableData { get; set; }
        /// <summary>
        /// 表示データ
        /// </summary>
        public string dispData { get; set; }
        #endregion

        #region 関数
        /// <summary>
        /// LCDコントラスト入力
        /// </summary>
        /// <param name="s">LCDコントラスト</param>
        public void SetCnvData(string s)
        {
            // The table byte comes from LCDContrastDef, while the input string is kept unchanged
            // as the display value.
            tableData = LCDContrastDef.RetCnvData(s);
            dispData = s;
            TraceData(this.GetType(), dispData, tableData);
        }
        #endregion
    }

    /// <summary>
    /// ブザー適用フラグ構造体
    /// </summary>
    public class BuzzerBlock : MyDebugTrace
    {
        #region 初期化処理
        /// <summary>
        /// ブザー適用フラグクラスのコンストラクタ
        /// </summary>
        public BuzzerBlock()
        {

        }

        /// <summary>
        /// ブザー適用フラグクラスのコンストラクタ
        /// </summary>
        /// <param name="d">ブザー適用フラグ</param>
        public BuzzerBlock(BuzzerBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// テーブルデータ
        /// </summary>
        public byte tableData { get; set; }
        /// <summary>
        /// 表示データ
        /// </summary>
        public BuzzaFlagEnum dispData { get; set; }
        #endregion

        #region 関数
        /// <summary>
        /// ブザー適用フラグ入力
        /// </summary>
        /// <param name="enum_s">ブザー適用フラグ</param>
        public void SetCnvData(BuzzaFlagEnum enum_s)
        {
            // The table byte is the enum's numeric value, so it stays in step with dispData.
            tableData = (byte)enum_s;
            dispData = enum_s;
            TraceData(this.GetType(), dispData, tableData);
        }
        #endregion
    }

}
