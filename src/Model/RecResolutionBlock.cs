/*
 * Holds the resolution setting as the byte written to the file and as the RecResolutionEnum used
 * for display. The only setter fills both from the enum.
 */
namespace IXDAZO.Model
{
    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/計測条件({0x2C01,1})の計測条件項目で使う分解能の値を格納する3つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecResolutionBlock : IXDAZO.Helper.MyDebugTrace
    {
        public RecResolutionBlock()
        {

        }

        public RecResolutionBlock(RecResolutionBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している分解能項目のﾁｬﾈﾙ番号</summary>
        public byte tableData_ch { get; set; }

        /// <summary>ﾌｧｲﾙに保存している分解能項目の値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いる分解能項目の値</summary>
        public IXDAZO.Helper.RecResolutionEnum dispData { get; set; }

        /// <summary>
        /// tableData becomes the enum's value narrowed to a byte, and the pair is then passed to
        /// the inherited TraceData. tableData_ch is not touched here and keeps whatever value it
        /// already had.
        /// </summary>
        public void SetCnvData(IXDAZO.Helper.RecResolutionEnum enum_d)
        {
            tableData = (byte)(enum_d);
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }
    }
}
