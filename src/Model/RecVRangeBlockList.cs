/*
 * Holds the per-channel range and thermocouple-type settings of an MCR file. RecVRangeBlockList
 * and RecTCTypeBlockList each keep one block per channel in an array sized from the ChCount
 * setting and filled with empty blocks at construction. RecVRangeBlock converts range values
 * through RecVRangeDef. RecTCTypeBlock converts thermocouple types itself, between the file byte
 * and the enum member's name. Both block types return their display text from ToString.
 */
namespace IXDAZO.Model
{
    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/計測条件情報({0x2B03,108})のﾚﾝｼﾞ項目の当該ﾁｬﾈﾙ毎値のｱｸｾﾂを提供する
    /// </summary>
    public class RecVRangeBlockList
    {
        public RecVRangeBlock[] array = new RecVRangeBlock[IXDAZO.Properties.Settings.Default.ChCount];

        /// <summary>
        /// Fills every slot, so array[i] is non-null for each channel index from 0 to ChCount - 1.
        /// </summary>
        public RecVRangeBlockList()
        {
            for (int i = 0; i < IXDAZO.Properties.Settings.Default.ChCount; i++) {
                this.array[i] = new RecVRangeBlock();
            }
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/計測条件情報({0x2B03,16})のTC TYPE項目の当該ﾁｬﾈﾙ毎値のｱｸｾﾂを提供する
    /// </summary>
    public class RecTCTypeBlockList
    {
        public RecTCTypeBlock[] array = new RecTCTypeBlock[IXDAZO.Properties.Settings.Default.ChCount];

        /// <summary>
        /// Fills every slot with an empty RecTCTypeBlock, so each channel index below ChCount can
        /// be used at once.
        /// </summary>
        public RecTCTypeBlockList()
        {
            for (int i = 0; i < IXDAZO.Properties.Settings.Default.ChCount; i++) {
                this.array[i] = new RecTCTypeBlock();
            }
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/計測条件情報({0x2B03,108})のﾚﾝｼﾞ項目(0x2A06)の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecVRangeBlock : IXDAZO.Helper.MyDebugTrace
    {
        public RecVRangeBlock()
        {

        }

        public RecVRangeBlock(RecVRangeBlock d)
        {
            tableData_ch = d.tableData_ch;
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存しているﾚﾝｼﾞ項目のﾁｬﾈﾙ番号</summary>
        public byte tableData_ch { get; set; }

        /// <summary>ﾌｧｲﾙに保存しているﾚﾝｼﾞ項目の値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いるﾚﾝｼﾞ項目の値</summary>
        public string dispData { get; set; }

        /// <summary>
        /// Returns dispData, so anything that formats the block shows the range text; the value is
        /// null until SetCnvData, a setter or the copy constructor fills it.
        /// </summary>
        public override string ToString()
        {
            return dispData;
        }

        /// <summary>
        /// Display-to-file direction: the byte code comes from RecVRangeDef.RetCnvData(string), and
        /// s is kept unchanged as the display text.
        /// </summary>
        public void SetCnvData(string s)
        {
            tableData = IXDAZO.Helper.RecVRangeDef.RetCnvData(s);
            dispData = s;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// File-to-display direction: d must box a byte, or InvalidCastException is thrown before
        /// either property changes. RecVRangeDef then turns the byte into display text.
        /// </summary>
        public void SetCnvData(System.Object d)
        {
            tableData = (byte)(d);
            dispData = IXDAZO.Helper.RecVRangeDef.RetCnvData((byte)(d));
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/計測条件情報({0x2B03,16})のTC TYPE項目の当該ﾁｬﾈﾙ毎値のｱｸｾﾂを提供する
    /// </summary>
    public class RecTCTypeBlock : IXDAZO.Helper.MyDebugTrace
    {
        public RecTCTypeBlock()
        {

        }

        public RecTCTypeBlock(RecTCTypeBlock d)
        {
            tableData_ch = d.tableData_ch;
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存しているTC TYPE項目のﾁｬﾈﾙ番号</summary>
        public byte tableData_ch { get; set; }

        /// <summary>ﾌｧｲﾙに保存しているTC TYPE項目の値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いるTC TYPE項目の値</summary>
        public string dispData { get; set; }

        /// <summary>
        /// Returns the thermocouple type text held in dispData, which is null until it is set.
        /// </summary>
        public override string ToString()
        {
            return dispData;
        }

        /// <summary>
        /// Display-to-file direction: the private RetCnvData below turns the text into a code, and
        /// s is kept as the display text.
        /// </summary>
        public void SetCnvData(string s)
        {
            tableData = RetCnvData(s);
            dispData = s;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// The byte is cast to ThermoCoupleTypeEnum and the member name is used as the text. A byte
        /// the enum has no member for gives its decimal digits instead, and RetCnvData would map
        /// such digits back to 0.
        /// </summary>
        public void SetCnvData(System.Byte d)
        {
            tableData = (byte)(d);
            dispData = ((IXDAZO.Helper.ThermoCoupleTypeEnum)(d)).ToString();
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// Compares s with the member names K, J, T, S and R in that order and returns the fixed
        /// literal codes 0 to 4, whatever numeric values the enum gives its members. For example,
        /// "T" returns 2. The comparison is exact and case-sensitive, so "k" or any other text
        /// falls through to 0, the same code as K. A null s throws NullReferenceException.
        /// </summary>
        private byte RetCnvData(string s)
        {
            byte ret = 0;
            if (s.Equals(IXDAZO.Helper.ThermoCoupleTypeEnum.K.ToString())) {
                ret = 0;
            }
            else if (s.Equals(IXDAZO.Helper.ThermoCoupleTypeEnum.J.ToString())) {
                ret = 1;
            }
            else if (s.Equals(IXDAZO.Helper.ThermoCoupleTypeEnum.T.ToString())) {
                ret = 2;
            }
            else if (s.Equals(IXDAZO.Helper.ThermoCoupleTypeEnum.S.ToString())) {
                ret = 3;
            }
            else if (s.Equals(IXDAZO.Helper.ThermoCoupleTypeEnum.R.ToString())) {
                ret = 4;
            }
            return ret;
        }
    }
}
