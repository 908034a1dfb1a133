/*
 * Holds recorder settings as pairs of values: tableData is the raw value as stored in the table,
 * and dispData is the enum or text shown for it. The SetCnvData overloads fill both values from
 * either side, converting through the *Def helper classes or by plain casts, and most of them then
 * pass the type and both values to TraceData inherited from MyDebugTrace. CnvEnum builds the text
 * to show, mostly from resource strings. Copy constructors copy the stored values. Some decoders
 * take a packed byte and read only one bit of it.
 */
using System.Xml.Serialization;
using System;
using IXDAZO.Helper;
using System.Windows;

namespace IXDAZO.Model
{
    //==============================================
    // レコーダパラメータ選択時に使用する共用体
    [XmlType("RecStartTime")]
    public class RecStartTimeBlock : MyDebugTrace {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; this one leaves tableData at 0,
        /// dispData null and tmData at DateTime.MinValue.
        /// </summary>
        public RecStartTimeBlock()
        {
        }
        /// <summary>
        /// Copies tableData, dispData and tmData from d; a null d throws NullReferenceException.
        /// </summary>
        public RecStartTimeBlock(RecStartTimeBlock d)
        {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
            this.tmData = d.tmData;
        }
        public uint tableData { get; set; }
        public string dispData { get; set; }
        /// <summary>
        /// Returns dispData, which is null until SetCnvData(DateTime) runs or dispData is assigned
        /// directly.
        /// </summary>
        public override string ToString()
        {
            return this.dispData; 
        }
        public DateTime tmData { get; set; }

        // TableID→表示用データ
        public void SetCnvData(DateTime d)
        {
            
            // Converts the DateTime to the uint stamp form; tmData is not updated by this overload
            // and keeps whatever value it had.
            uint val = MyCommonUty.ChgDateTimeToSR(d);
            this.tableData = val;
            this.dispData = RecStartTimeDef.RetCnvData(val);

            TraceData(GetType(), this.dispData, this.tableData);
        }
        // TableID→表示用データ
        public void SetCnvData(uint d, int utcofs, int smtm)
        {
            this.tableData = d;		//ﾕｰｻﾞの時刻でのstamp値	開始設定のﾁｪｯｸ等で不具合が出るので、LCD送信時に変換して使用する
			// Derives tmData from the stamp using the given UTC offset and summer-time values;
			// this overload does not touch dispData and writes no trace.
			this.tmData = MyCommonUty.ChgTimeSRToDateTime(d,utcofs,smtm);
        }
    }
    /// <summary>
    /// A plain value and text pair with an int table value; unlike most blocks in this file, it has
    /// no conversion methods and no trace base.
    /// </summary>
    public class RecStartTimeUTCOffset {
        public int tableData { get; set; }
        public string dispData { get; set; }
    }
    /// <summary>
    /// Same shape as RecStartTimeUTCOffset, for the summer-time setting.
    /// </summary>
    public class RecStartTimeSummerTime {
        public int tableData { get; set; }
        public string dispData { get; set; }
    }


    // 平均記録開始日時用
    public class RecStartAvrTimeBlock : MyDebugTrace {
        public uint tableData { get; set; }
        public string dispData { get; set; }
        public override string ToString()
        {
            return dispData;
        }
        public DateTime tmData { get; set; }

        // TableID→表示用データ
        public void SetCnvData(object d)
        {
            // A null argument leaves both values unchanged; any other argument must box exactly a
            // uint, because unboxing a boxed int or long throws InvalidCastException.
            if (d == null)
                return;

            this.tableData = (uint)d;
            this.dispData = RecStartTimeDef.RetCnvData((uint)d);

            TraceData(GetType(), this.dispData, this.tableData);
        }
    }

    //平均記録最終日時用
    public class RecStartToTimeBlock : MyDebugTrace {
        public RecStartToTimeBlock() {
        }
        public RecStartToTimeBlock(RecStartToTimeBlock d) {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public uint tableData { get; set; }
        public string dispData { get; set; }

        // 表示用データ → TableID
        public void SetCnvData(string s) {
            // RecStartToTimeDef maps the display string back to its table value; dispData keeps
            // the string exactly as it was given.
            this.tableData = RecStartToTimeDef.RetCnvData(s);
            this.dispData = s;

            TraceData(GetType(), this.dispData, this.tableData);
        }
        // TableID→表示用データ
        public void SetCnvData(object d) {

            // d must box a uint; dispData is rebuilt from the number, so the text and the number
            // stay in step.
            this.tableData = (uint)d;
            this.dispData = RecStartToTimeDef.RetCnvData((uint)d);

            TraceData(GetType(), this.dispData, this.tableData);
        }
    }

    // 記録周期用
    public class RecIntervalBlock : MyDebugTrace {
        public RecIntervalBlock()
        {
        }
        public RecIntervalBlock(RecIntervalBlock d)
        {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public int tableData { get; set; }
        public string dispData { get; set; }
        public override string ToString()
        {
            return dispData;
        }

        /// <summary>
        /// d must box exactly an int, because a boxed uint or byte throws InvalidCastException;
        /// RecIntervalDef then turns the number into its text.
        /// </summary>
        public void SetCnvData(object d)
        {
            this.tableData = (int)d;
            this.dispData = RecIntervalDef.RetCnvData((int)d);

            TraceData(GetType(), this.dispData, this.tableData);
        }
    }

    // 平均周期用
    public class RecAvrIntervalBlock : RecIntervalBlock {
        public RecAvrIntervalBlock()
        {
        }
        /// <summary>
        /// The base copy constructor is not chained, so the base default constructor runs first and
        /// both values are copied again here.
        /// </summary>
        public RecAvrIntervalBlock(RecAvrIntervalBlock d)
        {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public override string ToString()
        {
            return dispData;
        }
    }

    // 記録開始タイプ用
    public class RecStartKindBlock : MyDebugTrace {
        public RecStartKindBlock()
        {
            // A new block starts as a reserved start.
            tableData = (byte)RecStartKindEnum.Yoyaku;
            dispData = RecStartKindEnum.Yoyaku;
        }
        public RecStartKindBlock(RecStartKindBlock d)
        {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public byte tableData { get; set; }
        public RecStartKindEnum dispData { get; set; }

        /// <summary>
        /// Sokuji and Yoyaku each get their own resource text; every other value, including a byte
        /// cast to an undefined enum value, shows ManStart.
        /// </summary>
        public string CnvEnum()
        {
            //即時記録かどうか
            if (this.dispData == RecStartKindEnum.Sokuji)
                return Properties.Resources.ImdStart;
            else if (this.dispData == RecStartKindEnum.Yoyaku)
                return Properties.Resources.RsrvStart;
            else
                return Properties.Resources.ManStart;

        }

        // Enum → TableID
        public void SetCnvData(RecStartKindEnum enum_d)
        {
            this.tableData = (byte)enum_d;
            this.dispData = enum_d;

            TraceData(GetType(), this.dispData, this.tableData);
        }
        // TableID→表示用データ
        public void SetCnvData(object d)
        {
            // d must box a byte; the same byte goes into tableData and, after a cast, into
            // dispData, so a value with no matching enum member is kept without error.
            this.tableData = (byte)d;
            this.dispData = (RecStartKindEnum)((byte)d);

            TraceData(GetType(), this.dispData, this.tableData);
        }
    }

    // 記録ﾓｰﾄﾞ 用
    public class RecModeBlock : MyDebugTrace {
        public RecModeBlock() {
        }
        public RecModeBlock(RecModeBlock d) {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public byte tableData { get; set; }
        public RecModeEnum dispData { get; set; }

        public string CnvEnum()
        {
            // Only EndlessTime and OneTime have their own text; any other value shows the Invalid
            // resource.
            if (this.dispData == RecModeEnum.EndlessTime)
                return Properties.Resources.EndlessTime;
            else if (this.dispData == RecModeEnum.OneTime)
                return Properties.Resources.OneTime;
            else
                return Properties.Resources.Invalid;
        }

        // Enum → TableID
        public void SetCnvData(RecModeEnum enum_d)
        {
            this.tableData = (byte)enum_d;
            this.dispData = enum_d;

            TraceData(GetType(), this.dispData, this.tableData);
        }
        // TableID→表示用データ
        public void SetCnvData(object d)
        {
            this.tableData = (byte)d;
            this.dispData = (RecModeEnum)((byte)d);

            TraceData(GetType(), this.dispData,this.tableData);
        }
    }

    // 記録CH
    public class RecChBlock : MyDebugTrace {
        public RecChBlock()
        {
            // A new block starts on Ch1, so tableData holds Ch1's byte value rather than 0.
            tableData = (byte)RecChEnum.Ch1;
            dispData = RecChEnum.Ch1;

        }
        public RecChBlock(RecChBlock d)
        {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public byte tableData { get; set; }
        public RecChEnum dispData { get; set; }

        public string CnvEnum()
        {
            // The text is built from the bits of tableData, not from dispData: bits 0x01, 0x02 and
            // 0x04 stand for channels 1, 2 and 3. For example, 0x05 gives "Ch.1/3", 0x07 gives
            // "Ch.1/2/3" and 0x02 gives "Ch.2"; higher bits are ignored.
            int kind_flag = tableData;

            string e_str = "";
            if ((kind_flag & 0x01) != 0)
            {
                e_str += "1";
            }

            if ((kind_flag & 0x02) != 0)
            {
                // The slash is added only after an earlier channel, so the list never starts with
                // one.
                if (e_str.Length == 0)
                {
                    e_str += "2";
                }
                else
                {
                    e_str += "/2";
                }
            }

            if ((kind_flag & 0x04) != 0)
            {
                if (e_str.Length == 0)
                {
                    e_str += "3";
                }
                else
                {
                    e_str += "/3";
                }
            }

            // With no channel bit set, the result stays empty and gets no "Ch." prefix.
            if (e_str.Length > 0)
            {
                e_str = "Ch." + e_str;
            }
            return e_str;
        }

        // Enum → TableID
        public void SetCnvData(RecChEnum enum_d)
        {
            this.tableData = (byte)enum_d;
            this.dispData = enum_d;

            TraceData(GetType(), this.dispData, this.tableData);
        }
        // TableID→表示用データ
        public void SetCnvData(object d)
        {
            this.tableData = (byte)d;
            this.dispData = (RecChEnum)((byte)d);

            TraceData(GetType(), this.dispData, this.tableData);
        }
    }

    // 記録ﾓｰﾄﾞ 本体用
    public class RecVKindBlock_InstOrAvr : MyDebugTrace {
        public RecVKindBlock_InstOrAvr() {
        }
        public RecVKindBlock_InstOrAvr(RecVKindBlock_InstOrAvr d) {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public byte tableData { get; set; }
        public RecVKind_InstOrAvr_Enum dispData { get; set; }

        public string CnvEnum()
        {
            //即時ﾓｰﾄﾞかどうか
            if (this.dispData == RecVKind_InstOrAvr_Enum.Syunji)
                return Properties.Resources.InstantValue;
            else if (this.dispData == RecVKind_InstOrAvr_Enum.Heikin)
                return Properties.Resources.AverageValue;
            else if(this.dispData == RecVKind_InstOrAvr_Enum.Heikin_Fine)
                return Properties.Resources.AverageValue_Fine;
            else
                return Properties.Resources.Invalid;

        }

        // 表示用データ → TableID
        public byte RetCnvData()
        {
            // Reduces tableData to its low bit: 1 after a Heikin value was set and 0 for Syunji,
            // whatever the other bits hold.
            if ((this.tableData & 0x01) != 0)
                return 1;
            else
                return 0;
        }
        // Enum → TableID
        public void SetCnvData(RecVKind_InstOrAvr_Enum enum_d)
        {
            // Heikin and Heikin_Fine both map to tableData 1, so the table value alone cannot tell
            // them apart; any other enum value leaves tableData as it was, while dispData is still
            // set.
            if (enum_d == RecVKind_InstOrAvr_Enum.Syunji)
                this.tableData = 0;
            else if (enum_d == RecVKind_InstOrAvr_Enum.Heikin
                || enum_d == RecVKind_InstOrAvr_Enum.Heikin_Fine)
                this.tableData = 1;

            this.dispData = enum_d;

            TraceData(GetType(), this.dispData, this.tableData);
        }
        // TableID→表示用データ
        public void SetCnvData(byte d1, byte d2)
        {
            // Bit 0x01 of d1 chooses between instant and average; only in the average case does d2
            // pick plain (0) or Fine (non-zero). For example, d1 = 0x03 with d2 = 0 gives
            // tableData 1 and Heikin, while d1 = 0x02 gives tableData 0 whatever d2 is.
            if ((byte)(d1 & 0x01) == 0)
            {
                this.tableData = 0;
                // dispData becomes the enum member whose value is 0.
                this.dispData = (RecVKind_InstOrAvr_Enum)this.tableData;

            }
            else
            {
                this.tableData = 1;

                if (d2 == 0)
                    this.dispData = RecVKind_InstOrAvr_Enum.Heikin;
                else
                    this.dispData = RecVKind_InstOrAvr_Enum.Heikin_Fine;

            }

            TraceData(GetType(), this.dispData, this.tableData);
        }
    }

    // 記録ﾓｰﾄﾞ 平均データ用
    public class RecVKindBlock_Avr : MyDebugTrace {
        public RecVKindBlock_Avr() {
        }
        public RecVKindBlock_Avr(RecVKindBlock_Avr d) {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public byte tableData { get; set; }
        public RecVKind_Avr_Enum dispData { get; set; }

        public string CnvEnum()
        {
            if (this.dispData == RecVKind_Avr_Enum.L)
                return Properties.Resources.AverageValue;
            else if (this.dispData == RecVKind_Avr_Enum.H)
                return Properties.Resources.AverageValue_Fine;
            else
                return Properties.Resources.Invalid;

        }

        // Enum → TableID
        public void SetCnvData(RecVKind_Avr_Enum enum_d)
        {
            this.tableData = (byte)enum_d;
            this.dispData = enum_d;

            TraceData(GetType(), this.dispData, this.tableData);
        }
        // TableID→表示用データ
        public void SetCnvData(object d)
        {
            this.tableData = (byte)d;
            this.dispData = (RecVKind_Avr_Enum)((byte)d);

            TraceData(GetType(), this.dispData, this.tableData);
        }
    }

    // 記録ﾓｰﾄﾞ　同期非同期用
    public class RecVKindBlock_SyncOrASync : MyDebugTrace {
        public RecVKindBlock_SyncOrASync() {
        }
        public RecVKindBlock_SyncOrASync(RecVKindBlock_SyncOrASync d) {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public byte tableData { get; set; }
        public RecVKind_SyncOrASync_Enum dispData { get; set; }

        public string CnvEnum()
        {
            if (this.dispData == RecVKind_SyncOrASync_Enum.Douki)
                return Properties.Resources.Rec_Sync;
            else if (this.dispData == RecVKind_SyncOrASync_Enum.HiDouki)
                return Properties.Resources.Rec_Single;
            else
                return Properties.Resources.Invalid;

        }

        // Enum → TableID
        public void SetCnvData(RecVKind_SyncOrASync_Enum enum_d)
        {
            this.tableData = (byte)enum_d;
            this.dispData = enum_d;

            TraceData(GetType(), this.dispData, this.tableData);
        }
        // TableID→表示用データ
        public void SetCnvData(byte d1)
        {
            // Only bit 0x02 of d1 counts: clear gives HiDouki and set gives Douki. tableData
            // stores the enum value rather than the raw byte, so d1 = 0x06 and d1 = 0x02 both give
            // Douki's value.
            RecVKind_SyncOrASync_Enum enum_d = (d1 & 0x02) == 0 
                ? RecVKind_SyncOrASync_Enum.HiDouki 
                : RecVKind_SyncOrASync_Enum.Douki;

            this.tableData = (byte)enum_d;
            this.dispData = enum_d;

            TraceData(GetType(), this.dispData, this.tableData);
        }
    }

    // 記録ﾓｰﾄﾞ　MASTERorSLAVE用
    public class RecVKindBlock_MasterOrSlave : MyDebugTrace {
        public RecVKindBlock_MasterOrSlave() {
        }
        public RecVKindBlock_MasterOrSlave(RecVKindBlock_MasterOrSlave d) {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public byte tableData { get; set; }
        public RecVKind_MasterOrSlave_Enum dispData;

        public string CnvEnum()
        {
            if (this.dispData == RecVKind_MasterOrSlave_Enum.Master)
                return Properties.Resources.MasterValue;
            else if (this.dispData == RecVKind_MasterOrSlave_Enum.Slave)
                return Properties.Resources.SlaveValue;
            else
                return Properties.Resources.Invalid;

        }

        // Enum → TableID
        public void SetCnvData(RecVKind_MasterOrSlave_Enum enum_d)
        {
            this.tableData = (byte)enum_d;
            this.dispData = enum_d;

            TraceData(GetType(), this.dispData, this.tableData);
        }
        // TableID→表示用データ
        public void SetCnvData(byte d1)
        {
            // Only bit 0x04 of d1 counts: clear gives Master and set gives Slave, and tableData
            // then holds the enum value; for example, d1 = 0x05 yields Slave.
            RecVKind_MasterOrSlave_Enum enum_d = (d1 & 0x04) == 0 
                ? RecVKind_MasterOrSlave_Enum.Master 
                : RecVKind_MasterOrSlave_Enum.Slave;

            this.tableData = (byte)enum_d;
            this.dispData = enum_d;

            TraceData(GetType(), this.dispData, this.tableData);
        }
    }

    //4vﾘﾄﾞｰﾌﾟﾀｲﾌﾟ用
    public class BodyKindBlock {
        public BodyKindBlock() {
            // Starts at NoKind, for which CnvEnum returns an empty string, while tableData stays
            // 0. Unlike most blocks here, this class has no MyDebugTrace base, so its setters
            // write no trace.
            dispData = MCR4VKindEnum.NoKind;
        }
        public BodyKindBlock(BodyKindBlock d) {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public byte tableData { get; set; }
        public MCR4VKindEnum dispData { get; set; }

        public string CnvEnum()
        {
            if(this.dispData == MCR4VKindEnum.V)
                return MCR4VKindEnum.V.ToString();
            else if (this.dispData == MCR4VKindEnum.TC)
                return MCR4VKindEnum.TC.ToString();
            else
                return string.Empty;
        }
        // Enum → TableID
        public void SetCnvData(MCR4VKindEnum enum_d)
        {
            this.tableData = (byte)enum_d;
            this.dispData = enum_d;
        }
        // TableID→表示用データ
        public void SetCnvData(byte d)
        {
            // The raw byte is kept as given, but dispData only separates 13, which gives TC, from
            // every other byte, which gives V; this overload never produces NoKind.
            this.tableData = d;

            if (d == 13)
                this.dispData = MCR4VKindEnum.TC;
            else
                this.dispData = MCR4VKindEnum.V;
        }
    }

    // サーマルウォーミング用
    public class RecPreheatBlock : MyDebugTrace {
        public RecPreheatBlock() {
        }
        public RecPreheatBlock(RecPreheatBlock d) {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public byte tableData { get; set; }
        public RecCommonFlagEnum dispData { get; set; }

        public string CnvEnum()
        {
            // ON and OFF have their own text; any other value shows Invalid.
            if (this.dispData == RecCommonFlagEnum.ON)
                return Properties.Resources.ON;
            else if (this.dispData == RecCommonFlagEnum.OFF)
                return Properties.Resources.OFF;
            else
                return Properties.Resources.Invalid;

        }

        // Enum → TableID
        public void SetCnvData(RecCommonFlagEnum enum_d)
        {
            this.tableData = (byte)enum_d;
            this.dispData = enum_d;

            TraceData(GetType(), this.dispData, this.tableData);
        }
        // TableID→表示用データ
        public void SetCnvData(object d)
        {
            this.tableData = (byte)d;
            this.dispData = (RecCommonFlagEnum)((byte)d);

            TraceData(GetType(), this.dispData, this.tableData);
        }
    }

    // サーマルウォーミング時間用
    public class RecPreheatTimeBlock : MyDebugTrace {
        public RecPreheatTimeBlock() {
        }
        public RecPreheatTimeBlock(RecPreheatTimeBlock d) {
            this.tableData = d.tableData;
            this.dispData = d.dispData;
        }
        public ushort tableData { get; set; }
        public string dispData { get; set; }
        // 表示用データ → TableID
        public void SetCnvData(string s)
        {
            // RecPreheatTimeDef maps the string to a ushort table value; dispData keeps the string
            // as it was given.
            this.tableData = RecPreheatTimeDef.RetCnvData(s);
            this.dispData = s;

            TraceData(GetType(), this.dispData, this.tableData);
        }
        // TableID→表示用データ
        public void SetCnvData(object d)
        {

            // d must box exactly a ushort; the text is rebuilt from the number.
            this.tableData = (ushort)d;
            this.dispData = RecPreheatTimeDef.RetCnvData((ushort)d);

            TraceData(GetType(), this.dispData, this.tableData);
        }
    }
}
