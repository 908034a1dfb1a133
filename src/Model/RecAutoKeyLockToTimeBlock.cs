/*
 * Holds the automatic key-lock time setting as the byte stored in the file and as display text,
 * converting between the two through RecAutoKeyLockToTimeDef in either direction.
 */
namespace IXDAZO.Model
{
    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/計測条件情報(0x2C00)の自動ｷｰﾛｯｸtoTime項目(0x2C01)の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecAutoKeyLockToTimeBlock : IXDAZO.Helper.MyDebugTrace
    {
        public RecAutoKeyLockToTimeBlock()
        {

        }

        public RecAutoKeyLockToTimeBlock(RecAutoKeyLockToTimeBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している自動ｷｰﾛｯｸtoTime項目の値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いる自動ｷｰﾛｯｸtoTime項目の値</summary>
        public string dispData { get; set; }

        /// <summary>
        /// Display-to-file direction: the byte code comes from
        /// RecAutoKeyLockToTimeDef.RetCnvData(string), and s is kept unchanged as the display text.
        /// </summary>
        public void SetCnvData(string s)
        {
            tableData = IXDAZO.Helper.RecAutoKeyLockToTimeDef.RetCnvData(s);
            dispData = s;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// File-to-display direction: d must box a byte, or the unboxing throws before either
        /// property is assigned.
        /// </summary>
        public void SetCnvData(System.Object d)
        {
            tableData = (byte)(d);
            dispData = IXDAZO.Helper.RecAutoKeyLockToTimeDef.RetCnvData((byte)(d));
            TraceData(this.GetType(), dispData, tableData);
        }
    }
}
