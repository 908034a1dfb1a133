/*
 * Defines the alarm-judgement items that an MCR file holds for each channel: the judgement period,
 * the combined lower/upper flag byte, the lower and upper warning flags, the lower and upper limit
 * values, the two warning-start times and the judgement period's time unit. Each class keeps the
 * value as stored in the file plus a display form. Most offer SetCnvData overloads that fill both
 * from one side, using helper Def classes for limits, start times and the time unit, and pass the
 * pair to the inherited TraceData. The flag classes turn their enum into Execute, NotExecute or
 * Invalid text with CnvEnum. OneWarnJudgeBlockList bundles one instance of each per channel.
 */
namespace IXDAZO.Model
{
    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/警報判定/判定周期({ch,2,7})の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecWarnJudgeSpanBlock : IXDAZO.Helper.MyDebugTrace
    {
        public RecWarnJudgeSpanBlock()
        {

        }

        /// <summary>
        /// This class has no SetCnvData, so the channel and the 32-bit stored period are set only
        /// through the property setters or copied here.
        /// </summary>
        public RecWarnJudgeSpanBlock(RecWarnJudgeSpanBlock d)
        {
            tableData_ch = d.tableData_ch;
            tableData = d.tableData;
        }

        /// <summary>ﾌｧｲﾙに保存している判定周期項目のﾁｬﾈﾙ番号</summary>
        public byte tableData_ch { get; set; }

        /// <summary>ﾌｧｲﾙに保存している判定周期項目の値</summary>
        public uint tableData { get; set; }

        /// <summary>画面表示で用いる判定周期項目の値</summary>
        public string dispData_Base { get; set; }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/警報判定のｿﾌﾄ上下限同時設定ﾌﾗｸﾞ({ch,7,3})の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecALLLimitFlagBlock : IXDAZO.Helper.MyDebugTrace
    {
        public RecALLLimitFlagBlock()
        {

        }

        public RecALLLimitFlagBlock(RecALLLimitFlagBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存しているﾌﾗｸﾞ項目の値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いるﾌﾗｸﾞ項目の値</summary>
        public byte dispData { get; set; }

        /// <summary>
        /// Stores d unchanged in both properties and also splits it into two nibbles for the
        /// caller. lflag keeps the upper four bits in place, unshifted, and uflag keeps the lower
        /// four. For example, d = 0x31 gives lflag 0x30 and uflag 0x01, d = 0xF0 gives 0xF0 and
        /// 0x00, and d = 0 gives 0 for both.
        /// </summary>
        public void SetCnvData(byte d, out byte lflag, out byte uflag)
        {
            this.tableData = d;
            this.dispData = d;
            // The mask keeps the bit positions, so a set lower flag reads as 0x10 to 0xF0 here,
            // not as 1 to 15.
            lflag = (byte)(this.tableData & 0xF0);
            uflag = (byte)(this.tableData & 0x000F);
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// Takes the value without splitting it. d must box a byte, or the unboxing throws before
        /// either property is assigned.
        /// </summary>
        public void SetCnvData(System.Object d)
        {
            tableData = (byte)(d);
            dispData = (byte)(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/警報判定の下限警告ﾌﾗｸﾞ({ch,7,0})の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecLLimitFlagBlock : IXDAZO.Helper.MyDebugTrace
    {
        public RecLLimitFlagBlock()
        {

        }

        public RecLLimitFlagBlock(RecLLimitFlagBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している下限警告ﾌﾗｸﾞの値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いる下限警告ﾌﾗｸﾞの値</summary>
        public IXDAZO.Helper.RecCommonFlagEnum dispData { get; set; }

        /// <summary>
        /// ON gives the Execute text and OFF gives NotExecute. Any other enum value, as cast from a
        /// byte matching neither member, gives the Invalid text.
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
        /// tableData becomes the enum's value narrowed to a byte, keeping the stored and displayed
        /// lower-limit flag in step.
        /// </summary>
        public void SetCnvData(IXDAZO.Helper.RecCommonFlagEnum enum_d)
        {
            tableData = (byte)(enum_d);
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// d must box a byte, or InvalidCastException is thrown before anything changes. Any byte
        /// is then cast to the enum unchecked.
        /// </summary>
        public void SetCnvData(System.Object d)
        {
            tableData = (byte)(d);
            dispData = (IXDAZO.Helper.RecCommonFlagEnum)(byte)(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/警報判定の下限ﾘﾐｯﾄ上下限同時設定ﾌﾗｸﾞ({ch,1,2})の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecLLimitBlock : IXDAZO.Helper.MyDebugTrace
    {
        public RecLLimitBlock()
        {

        }

        public RecLLimitBlock(RecLLimitBlock d)
        {
            tableData_ch = d.tableData_ch;
            tableData1 = d.tableData1;
            tableData2 = d.tableData2;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している下限ﾘﾐｯﾄ項目のﾁｬﾈﾙ番号</summary>
        public byte tableData_ch { get; set; }

        /// <summary>V単位のﾌﾗｸﾞ</summary>
        public byte tableData1 { get; set; }

        /// <summary>ﾌｧｲﾙに保存している下限ﾘﾐｯﾄ項目の値</summary>
        public int tableData2 { get; set; }

        /// <summary>画面表示で用いる下限ﾘﾐｯﾄ項目の値</summary>
        public string dispData { get; set; }

        /// <summary>
        /// Display-to-file direction for the lower limit: only tableData2 and dispData change. The
        /// channel in tableData_ch and the unit flag in tableData1 are left as they are, and
        /// tableData2 is the value that is traced.
        /// </summary>
        public void SetCnvData(string s)
        {
            tableData2 = IXDAZO.Helper.RecCommonLimitDef.RetCnvData(s);
            dispData = s;
            TraceData(GetType(), dispData, tableData2);
        }

        /// <summary>
        /// d must box an int, not a byte or a uint, or InvalidCastException is thrown before
        /// tableData2 changes. RecCommonLimitDef.RetCnvData(int) then builds the display text from
        /// the same value.
        /// </summary>
        public void SetCnvData(System.Object d)
        {
            tableData2 = (int)(d);
            dispData = IXDAZO.Helper.RecCommonLimitDef.RetCnvData((int)(d));
            TraceData(GetType(), dispData, tableData2);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/警報判定の上限警告ﾌﾗｸﾞ({ch,7,1})の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecULimitFlagBlock : IXDAZO.Helper.MyDebugTrace
    {
        public RecULimitFlagBlock()
        {

        }

        public RecULimitFlagBlock(RecULimitFlagBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している上限警告ﾌﾗｸﾞの値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いる上限警告ﾌﾗｸﾞの値</summary>
        public IXDAZO.Helper.RecCommonFlagEnum dispData { get; set; }

        /// <summary>
        /// Maps ON to Execute and OFF to NotExecute. All other values, for example one cast from an
        /// unexpected stored byte, map to Invalid.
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
        /// Sets tableData to the enum's value narrowed to a byte so that both forms of the
        /// upper-limit flag agree.
        /// </summary>
        public void SetCnvData(IXDAZO.Helper.RecCommonFlagEnum enum_d)
        {
            tableData = (byte)(enum_d);
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// d must box a byte, or the first cast throws before either property changes.
        /// </summary>
        public void SetCnvData(System.Object d)
        {
            tableData = (byte)(d);
            dispData = (IXDAZO.Helper.RecCommonFlagEnum)(byte)(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/警報判定の上限ﾘﾐｯﾄ項目({ch,6,2})の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecULimitBlock : IXDAZO.Helper.MyDebugTrace
    {
        public RecULimitBlock()
        {

        }

        public RecULimitBlock(RecULimitBlock d)
        {
            tableData_ch = d.tableData_ch;
            tableData1 = d.tableData1;
            tableData2 = d.tableData2;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している上限ﾘﾐｯﾄ項目のﾁｬﾈﾙ番号</summary>
        public byte tableData_ch { get; set; }

        /// <summary>V単位のﾌﾗｸﾞ</summary>
        public byte tableData1 { get; set; }

        /// <summary>ﾌｧｲﾙに保存している上限ﾘﾐｯﾄ項目の値</summary>
        public int tableData2 { get; set; }

        /// <summary>画面表示で用いる上限ﾘﾐｯﾄ項目の値</summary>
        public string dispData { get; set; }

        /// <summary>
        /// Display-to-file direction for the upper limit: RecCommonLimitDef.RetCnvData(string)
        /// supplies tableData2. tableData_ch and tableData1 stay unchanged.
        /// </summary>
        public void SetCnvData(string s)
        {
            tableData2 = IXDAZO.Helper.RecCommonLimitDef.RetCnvData(s);
            dispData = s;
            TraceData(GetType(), dispData, tableData2);
        }

        /// <summary>
        /// Works like the lower limit but in the opposite order: the display text is built first
        /// from the unboxed int, and then the int is stored. A boxed value that is not an int
        /// throws at that first unboxing, so neither property changes.
        /// </summary>
        public void SetCnvData(System.Object d)
        {
            dispData = IXDAZO.Helper.RecCommonLimitDef.RetCnvData((int)d);
            tableData2 = (int)(d);
            TraceData(GetType(), dispData, tableData2);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/警報判定のｿﾌﾄ下限ﾘﾐｯﾄ時警告開始（0x2D03-0x2DFF）項目の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class LLimitWarnStartTimeBlock : IXDAZO.Helper.MyDebugTrace
    {
        public LLimitWarnStartTimeBlock()
        {

        }

        public LLimitWarnStartTimeBlock(LLimitWarnStartTimeBlock d)
        {
            tableData_ch = d.tableData_ch;
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存しているｿﾌﾄ下限ﾘﾐｯﾄ時警告開始（0x2D03-0x2DFF）項目のﾁｬﾈﾙ番号</summary>
        public byte tableData_ch { get; set; }

        /// <summary>ﾌｧｲﾙに保存しているｿﾌﾄ下限ﾘﾐｯﾄ時警告開始（0x2D03-0x2DFF）項目の値</summary>
        public uint tableData { get; set; }

        /// <summary>画面表示で用いるｿﾌﾄ下限ﾘﾐｯﾄ時警告開始項目の値</summary>
        public string dispData { get; set; }

        /// <summary>
        /// d must box a uint. The display text comes from LimitWarnStartTimeDef.RetCnvData, given
        /// that value together with utcofs and smtm. Those two are passed through unchanged and are
        /// not kept in this block, and tableData_ch is not touched.
        /// </summary>
        public void SetCnvData(System.Object d, int utcofs, int smtm)
        {
            tableData = (uint)(d);
            dispData = IXDAZO.Helper.LimitWarnStartTimeDef.RetCnvData((uint)d, utcofs, smtm);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/警報判定のｿﾌﾄ上限ﾘﾐｯﾄ時警告開始（0x2D03-0x2DFF）項目の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class ULimitWarnStartTimeBlock : IXDAZO.Helper.MyDebugTrace
    {
        public ULimitWarnStartTimeBlock()
        {

        }

        public ULimitWarnStartTimeBlock(ULimitWarnStartTimeBlock d)
        {
            tableData_ch = d.tableData_ch;
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存しているｿﾌﾄ上限ﾘﾐｯﾄ時警告開始（0x2D03-0x2DFF）項目のﾁｬﾈﾙ番号</summary>
        public byte tableData_ch { get; set; }

        /// <summary>ﾌｧｲﾙに保存しているｿﾌﾄ上限ﾘﾐｯﾄ時警告開始（0x2D03-0x2DFF）項目の値</summary>
        public uint tableData { get; set; }

        /// <summary>画面表示で用いるｿﾌﾄ上限ﾘﾐｯﾄ時警告開始項目の値</summary>
        public string dispData { get; set; }

        /// <summary>
        /// Works the same way as the lower-limit start time: a boxed uint is stored, and the text
        /// is built from it together with utcofs and smtm, which are not kept here.
        /// </summary>
        public void SetCnvData(System.Object d, int utcofs, int smtm)
        {
            tableData = (uint)(d);
            dispData = IXDAZO.Helper.LimitWarnStartTimeDef.RetCnvData((uint)d, utcofs, smtm);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/警報判定の判定周期時間単位項目(0x2D02)の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class WarnJudgeTimeUnitBlock : IXDAZO.Helper.MyDebugTrace
    {
        public WarnJudgeTimeUnitBlock()
        {

        }

        public WarnJudgeTimeUnitBlock(WarnJudgeTimeUnitBlock d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している判定周期時間単位項目のﾁｬﾈﾙ番号</summary>
        public byte tableData_ch { get; set; }

        /// <summary>ﾌｧｲﾙに保存している判定周期時間単位項目の値</summary>
        public uint tableData { get; set; }

        /// <summary>画面表示で用いる判定周期時間単位項目の値</summary>
        public string dispData { get; set; }

        /// <summary>
        /// Only the text-to-value direction exists: WarnJudgeTimeUnitDef.RetCnvData yields the uint
        /// stored in tableData, s becomes the display text, and tableData_ch is not changed.
        /// </summary>
        public void SetCnvData(string s)
        {
            tableData = IXDAZO.Helper.WarnJudgeTimeUnitDef.RetCnvData(s);
            dispData = s;
            TraceData(GetType(), dispData, tableData);
        }
    }
}
