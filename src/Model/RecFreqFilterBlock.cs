/*
 * Holds the frequency-filter switch flag as the byte stored in the file and as the flag enum used
 * for display. CnvEnum renders that flag as ON, OFF or Invalid resource text.
 */
namespace IXDAZO.Model
{
    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/計測条件情報(0x2C01)の周波数ﾌｨﾙﾀ切替えﾌﾗｸﾞ(0x2A06)の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecFreqFilterBlock : IXDAZO.Helper.MyDebugTrace
    {
        public RecFreqFilterBlock()
        {

        }

        public RecFreqFilterBlock(RecFreqFilterBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している周波数ﾌｨﾙﾀ切替えﾌﾗｸﾞ項目の値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いる周波数ﾌｨﾙﾀ切替えﾌﾗｸﾞ項目の値</summary>
        public IXDAZO.Helper.RecCommonFlagEnum dispData { get; set; }

        /// <summary>
        /// Returns the ON text for ON and the OFF text for OFF. Any other value, such as one cast
        /// from a byte that matches neither member, gives the Invalid text.
        /// </summary>
        public string CnvEnum()
        {
#pragma warning disable
            if ((dispData == IXDAZO.Helper.RecCommonFlagEnum.ON)) {
                return IXDAZO.Properties.Resources.ON;
            }
            else if ((dispData == IXDAZO.Helper.RecCommonFlagEnum.OFF)) {
                return IXDAZO.Properties.Resources.OFF;
            }
            else {
                return (IXDAZO.Properties.Resources.Invalid);
            }
#pragma warning restore
        }

        /// <summary>
        /// tableData is set to the enum's value narrowed to a byte, so both properties describe the
        /// same setting before the pair is traced.
        /// </summary>
        public void SetCnvData(IXDAZO.Helper.RecCommonFlagEnum enum_d)
        {
            tableData = (byte)(enum_d);
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// d must box a byte, or InvalidCastException is thrown before either property changes. Any
        /// byte is cast to the enum, even one the enum has no member for.
        /// </summary>
        public void SetCnvData(System.Object d)
        {
            tableData = (byte)(d);
            dispData = (IXDAZO.Helper.RecCommonFlagEnum)(byte)(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }
}
