/*
 * Holds the end-trigger settings of an MCR file, with one class per item: flag, channel, slope,
 * end time, end-time unit, voltage level and voltage-level unit. Most classes pair a value stored
 * in the file (tableData) with a display value (dispData) and offer SetCnvData overloads that fill
 * both from one side. The flag and slope classes also map their enum to resource text through
 * CnvEnum. The end-time and voltage-level classes carry a channel number in tableData_ch, which no
 * method here sets. Every class has a copy constructor that copies all of its values.
 */
namespace IXDAZO.Model
{
    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/終了ﾄﾘｶﾞのﾌﾗｸﾞ項目の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecEndTriggerBlock_Flag : IXDAZO.Helper.MyDebugTrace
    {
        public RecEndTriggerBlock_Flag()
        {

        }

        public RecEndTriggerBlock_Flag(RecEndTriggerBlock_Flag d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している終了ﾄﾘｶﾞﾌﾗｸﾞ項目の値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いる終了ﾄﾘｶﾞﾌﾗｸﾞ項目の値</summary>
        public IXDAZO.Helper.RecCommonFlagEnum dispData { get; set; }

        /// <summary>
        /// Maps ON and OFF to the ON and OFF resource texts. Any other value, such as one cast from
        /// a file byte that matches neither member, yields the Invalid text.
        /// </summary>
        public string CnvEnum()
        {
            if ((dispData == IXDAZO.Helper.RecCommonFlagEnum.ON)) {
                return IXDAZO.Properties.Resources.ON;
            }
            else if ((dispData == IXDAZO.Helper.RecCommonFlagEnum.OFF)) {
                return IXDAZO.Properties.Resources.OFF;
            }
            else {
                return (IXDAZO.Properties.Resources.Invalid);
            }
        }

        /// <summary>
        /// tableData takes the enum's value narrowed to a byte, so the stored and displayed forms
        /// agree.
        /// </summary>
        public void SetCnvData(IXDAZO.Helper.RecCommonFlagEnum enum_d)
        {
            tableData = (byte)(enum_d);
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// d must box a byte. A boxed value of another type throws InvalidCastException at the
        /// first cast, before anything is assigned.
        /// </summary>
        public void SetCnvData(System.Object d)
        {
            tableData = (byte)(d);
            dispData = (IXDAZO.Helper.RecCommonFlagEnum)(byte)(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/終了ﾄﾘｶﾞのﾁｬﾈﾙ項目の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecEndTriggerBlock_Ch : IXDAZO.Helper.MyDebugTrace
    {
        public RecEndTriggerBlock_Ch()
        {

        }

        public RecEndTriggerBlock_Ch(RecEndTriggerBlock_Ch d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している終了ﾄﾘｶﾞﾁｬﾈﾙ項目の値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いる終了ﾄﾘｶﾞﾁｬﾈﾙ項目の値</summary>
        public IXDAZO.Helper.RecEndTriggerChEnum dispData { get; set; }

        /// <summary>
        /// tableData is the channel enum's value narrowed to a byte. No CnvEnum exists for this
        /// class, so the enum value itself is the display form.
        /// </summary>
        public void SetCnvData(IXDAZO.Helper.RecEndTriggerChEnum enum_d)
        {
            tableData = (byte)(enum_d);
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// Takes the byte itself rather than a boxed object, so no unboxing can fail. Every byte is
        /// cast to RecEndTriggerChEnum, whether or not the enum names that value.
        /// </summary>
        public void SetCnvData(System.Byte d)
        {
            tableData = d;
            dispData = (IXDAZO.Helper.RecEndTriggerChEnum)(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/終了ﾄﾘｶﾞのｽﾛｰﾌﾟ項目の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecEndTriggerBlock_Slope : IXDAZO.Helper.MyDebugTrace
    {
        public RecEndTriggerBlock_Slope()
        {

        }

        public RecEndTriggerBlock_Slope(RecEndTriggerBlock_Slope d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している終了ﾄﾘｶﾞｽﾛｰﾌﾟ項目の値</summary>
        public byte tableData { get; set; }

        /// <summary>画面表示で用いる終了ﾄﾘｶﾞｽﾛｰﾌﾟ項目の値</summary>
        public IXDAZO.Helper.RecEndTrigger_Slope_Enum dispData { get; set; }

        /// <summary>
        /// Up and Down map to the UpSlope and DownSlope texts, and every other value maps to
        /// Invalid.
        /// </summary>
        public string CnvEnum()
        {
            if ((dispData == IXDAZO.Helper.RecEndTrigger_Slope_Enum.Up)) {
                return IXDAZO.Properties.Resources.UpSlope;
            }
            else if ((dispData == IXDAZO.Helper.RecEndTrigger_Slope_Enum.Down)) {
                return IXDAZO.Properties.Resources.DownSlope;
            }
            else {
                return (IXDAZO.Properties.Resources.Invalid);
            }
        }

        /// <summary>
        /// Stores the slope enum's value narrowed to a byte alongside the enum itself.
        /// </summary>
        public void SetCnvData(IXDAZO.Helper.RecEndTrigger_Slope_Enum enum_d)
        {
            tableData = (byte)(enum_d);
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// d must box a byte, otherwise unboxing throws before tableData changes. Any byte, even
        /// one the enum does not define, is accepted and later shown as Invalid by CnvEnum.
        /// </summary>
        public void SetCnvData(System.Object d)
        {
            tableData = (byte)(d);
            dispData = (IXDAZO.Helper.RecEndTrigger_Slope_Enum)(byte)(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/終了ﾄﾘｶﾞの終了時間項目の値を格納するﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecEndTriggerBlock_EndToTime : IXDAZO.Helper.MyDebugTrace
    {
        public RecEndTriggerBlock_EndToTime()
        {

        }

        /// <summary>
        /// This class has no SetCnvData, so the channel, the 32-bit stored end time and its display
        /// text are set only through the property setters or copied here.
        /// </summary>
        public RecEndTriggerBlock_EndToTime(RecEndTriggerBlock_EndToTime d)
        {
            tableData_ch = d.tableData_ch;
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している終了時間項目のﾁｬﾈﾙ番号</summary>
        public byte tableData_ch { get; set; }

        /// <summary>ﾌｧｲﾙに保存している終了時間項目の値</summary>
        public uint tableData { get; set; }

        /// <summary>画面表示で用いる終了時間項目の値</summary>
        public string dispData { get; set; }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/終了ﾄﾘｶﾞの終了時間単位項目の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecEndTriggerBlock_EndToTimeUnitIndex : IXDAZO.Helper.MyDebugTrace
    {
        public RecEndTriggerBlock_EndToTimeUnitIndex()
        {

        }

        public RecEndTriggerBlock_EndToTimeUnitIndex(RecEndTriggerBlock_EndToTimeUnitIndex d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>終了時間単位項目のｲﾝﾃﾞｯｸｽ</summary>
        public int tableData { get; set; }

        /// <summary>画面表示で用いる終了時間単位項目の値</summary>
        public IXDAZO.Helper.RecEndTrigger_Unit_Enum dispData { get; set; }

        /// <summary>
        /// tableData holds the enum's int value rather than a byte code, and no overload exists
        /// that fills the pair from a raw stored value.
        /// </summary>
        public void SetCnvData(IXDAZO.Helper.RecEndTrigger_Unit_Enum d)
        {
            tableData = (int)(d);
            dispData = d;
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/終了ﾄﾘｶﾞの電圧ﾚﾍﾞﾙ項目の値を格納する3つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecEndTriggerBlock_VoltLevel : IXDAZO.Helper.MyDebugTrace
    {
        public RecEndTriggerBlock_VoltLevel()
        {

        }

        /// <summary>
        /// Copies the channel, the stored int level and the display text one for one.
        /// </summary>
        public RecEndTriggerBlock_VoltLevel(RecEndTriggerBlock_VoltLevel d)
        {
            tableData_ch = d.tableData_ch;
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>ﾌｧｲﾙに保存している電圧ﾚﾍﾞﾙ項目のﾁｬﾈﾙ番号</summary>
        public byte tableData_ch { get; set; }

        /// <summary>ﾌｧｲﾙに保存している電圧ﾚﾍﾞﾙ項目の値</summary>
        public int tableData { get; set; }

        /// <summary>画面表示で用いる電圧ﾚﾍﾞﾙ項目の値</summary>
        public string dispData { get; set; }

        /// <summary>
        /// Display-to-file direction: the stored int comes from
        /// RecEndTrigger_VoltLevelDef.RetCnvData, given both the text and unitFlag. unitFlag is not
        /// kept in this block, and s is kept as the display text.
        /// </summary>
        public void SetCnvData(string s, int unitFlag)
        {
            tableData = IXDAZO.Helper.RecEndTrigger_VoltLevelDef.RetCnvData(s, unitFlag);
            dispData = s;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// File-to-display direction: takes the int directly, so no unboxing can fail, and the
        /// one-argument RetCnvData builds the display text without any unit flag.
        /// </summary>
        public void SetCnvData(System.Int32 d)
        {
            tableData = d;
            dispData = IXDAZO.Helper.RecEndTrigger_VoltLevelDef.RetCnvData(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// RECﾌｧｲﾙ(拡張子.MCR)のﾌﾞﾛｯｸ要素/終了ﾄﾘｶﾞの電圧ﾚﾍﾞﾙ単位項目の値を格納する2つのﾌﾟﾛﾊﾟﾃｨを提供する
    /// </summary>
    public class RecEndTriggerBlock_VoltLevelIndex : IXDAZO.Helper.MyDebugTrace
    {
        public RecEndTriggerBlock_VoltLevelIndex()
        {

        }

        public RecEndTriggerBlock_VoltLevelIndex(RecEndTriggerBlock_VoltLevelIndex d)
        {
            tableData = d.tableData;
            dispData = d.dispData;
        }

        /// <summary>電圧ﾚﾍﾞﾙ単位項目のｲﾝﾃﾞｯｸｽ</summary>
        public int tableData { get; set; }

        /// <summary>画面表示で用いる電圧ﾚﾍﾞﾙ単位項目の値</summary>
        public IXDAZO.Helper.RecEndTrigger_VoltLevelIndex_Enum dispData { get; set; }

        /// <summary>
        /// Follows the same pattern as the end-time unit: tableData holds the unit enum's int
        /// value, and only the enum-to-value direction is provided.
        /// </summary>
        public void SetCnvData(IXDAZO.Helper.RecEndTrigger_VoltLevelIndex_Enum d)
        {
            tableData = (int)(d);
            dispData = d;
            TraceData(this.GetType(), dispData, tableData);
        }
    }
}
