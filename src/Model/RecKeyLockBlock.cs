/*
 * Holds the key-lock/touch-lock setting as the byte stored in the file and as the flag enum used
 * for display. CnvEnum turns the flag into Execute, NotExecute or Invalid resource text.
 */
namespace IXDAZO.Model
{
    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/計測条件情報(0x2C01)のｷｰﾛｯｸ/ﾀｯﾁﾛｯｸ設定項目(0x2803)の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecKeyLockBlock : IXDAZO.Helper.MyDebugTrace
    {
        public RecKeyLockBlock()
        {

        }

        public RecKeyLockBlock(RecKeyLockBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存しているｷｰﾛｯｸ/ﾀｯﾁﾛｯｸ設定項目の値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いるｷｰﾛｯｸ/ﾀｯﾁﾛｯｸ設定項目の値</summary>
        public IXDAZO.Helper.RecCommonFlagEnum dispData { get; set; }

        /// <summary>
        /// ON gives the Execute text and OFF gives NotExecute. Every other enum value, such as a
        /// stored byte that matches neither member, gives the Invalid text.
        /// </summary>
        public string CnvEnum()
        {
#pragma warning disable
            if ((dispData == IXDAZO.Helper.RecCommonFlagEnum.ON)) {
                return IXDAZO.Properties.Resources.Execute;
            }
            else if ((dispData == IXDAZO.Helper.RecCommonFlagEnum.OFF)) {
                return IXDAZO.Properties.Resources.NotExecute;
            }
            else {
                return (IXDAZO.Properties.Resources.Invalid);
            }
#pragma warning restore
        }

        /// <summary>
        /// Keeps both forms in step: tableData takes the enum's value narrowed to a byte, and the
        /// pair is then traced.
        /// </summary>
        public void SetCnvData(IXDAZO.Helper.RecCommonFlagEnum enum_d)
        {
            tableData = (byte)(enum_d);
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// d must box a byte, or the unboxing throws before anything is assigned. Any byte value is
        /// then cast to the enum unchecked.
        /// </summary>
        public void SetCnvData(System.Object d)
        {
            tableData = (byte)(d);
            dispData = (IXDAZO.Helper.RecCommonFlagEnum)(byte)(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }
}
