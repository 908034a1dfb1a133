/*
 * Holds the device information read from the unit, each block keeping the raw table value and, for
 * most, a display string. SetCnvData is the only way values get in: it stores the raw value first,
 * derives the display form through the matching Helper converter, then hands both to TraceData
 * from MyDebugTrace. Because every setter writes both properties together, tableData and dispData
 * always describe the same reading after a call. StartDetailBlock accepts either the enum or the
 * raw byte and fills in the other form. RecStateBlock and RecUseMemByteCountBlock keep only the
 * raw value, and several blocks declare no members at all.
 */
using IXDAZO.Helper;

namespace IXDAZO.Model
{
    /// <summary>
    /// 本機のシリアル番号
    /// </summary>
    public class SerialNumberBlock : MyDebugTrace
    {
        public uint tableData { get; set; }
        public string dispData { get; set; }

        /// <summary>
        /// Per the converter tests, 0x1A2B is displayed as "1A2B", so the serial number is shown as
        /// hexadecimal digits.
        /// </summary>
        public void SetCnvData(uint d)
        {
            tableData = d;
            dispData = SerialNumberDef.RetCnvData(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// 本機のファームウェアバージョン
    /// </summary>
    public class FirmVersionBlock : MyDebugTrace
    {
        public ushort tableData { get; set; }
        public string dispData { get; set; }

        /// <summary>
        /// Per the converter tests, 0x0123 is displayed as "1.23" and 0x1205 as "12.05", so the
        /// high and low bytes become the two version parts.
        /// </summary>
        public void SetCnvData(ushort d)
        {
            tableData = d;
            dispData = FirmVersionDef.RetCnvData(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// 電池の残量(%)
    /// </summary>
    public class BatteryLevelBlock : MyDebugTrace
    {
        public byte tableData { get; set; }
        public string dispData { get; set; }

        public void SetCnvData(byte d)
        {
            tableData = d;
            dispData = BatteryLevelDef.RetCnvData(d);
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// The result is dispData followed by " %". Before SetCnvData has run, dispData is null and
        /// the result is just " %", because concatenating null yields an empty string.
        /// </summary>
        public string RetBtStateString()
        {
            return dispData + " %";
        }
    }

    /// <summary>
    /// 電池の電圧
    /// </summary>
    public class BatteryVoltBlock : MyDebugTrace
    {
    }

    /// <summary>
    /// 機種コード
    /// </summary>
    public class MachineCodeBlock : MyDebugTrace
    {
    }

    /// <summary>
    /// ペアリングした子機の番号
    /// </summary>
    public class SyncSlaveNumberBlock : MyDebugTrace
    {
    }

    /// <summary>
    /// ペアリングした親機のシリアル番号
    /// </summary>
    public class SyncMasterSerialNumberBlock : MyDebugTrace
    {
    }

    /// <summary>
    /// ペアリングしたID
    /// </summary>
    public class SyncIDCodeBlock : MyDebugTrace
    {
    }

    /// <summary>
    /// 記録スタートからトリガーした回数
    /// </summary>
    public class TriggerCountFromStartBlock : MyDebugTrace
    {
    }

    /// <summary>
    /// 最終記録時刻
    /// </summary>
    public class LastRecTimeBlock : MyDebugTrace
    {
    }

    /// <summary>
    /// 記録のバイト数。0はデータなし。
    /// </summary>
    public class RecvByteCountBlock : MyDebugTrace
    {
        public uint tableData { get; set; }
        public string dispData { get; set; }

        public void SetCnvData(uint d)
        {
            tableData = d;
            dispData = RecvByteCountDef.RetCnvData(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// 全体の受信バイト数
    /// </summary>
    public class RecvAllByteCountBlock : MyDebugTrace
    {
        public uint tableData { get; set; }
        public string dispData { get; set; }

        public void SetCnvData(uint d)
        {
            tableData = d;
            dispData = RecvAllByteCountDef.RetCnvData(d);
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// Startボタン設定の詳細設定。RecKeyLockBlockと同じ形。
    /// </summary>
    public class StartDetailBlock : MyDebugTrace
    {
        public byte tableData { get; set; }
        public RecCommonFlagEnum dispData { get; set; }

        /// <summary>
        /// The byte is taken from the enum, so both forms stay consistent whichever overload is
        /// used.
        /// </summary>
        public void SetCnvData(RecCommonFlagEnum enum_d)
        {
            tableData = (byte)enum_d;
            dispData = enum_d;
            TraceData(this.GetType(), dispData, tableData);
        }

        /// <summary>
        /// Casting a byte that matches no RecCommonFlagEnum member does not fail; dispData then
        /// holds an unnamed enum value.
        /// </summary>
        public void SetCnvData(byte d)
        {
            tableData = d;
            dispData = (RecCommonFlagEnum)d;
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// 記録状態。下位4ビットが記録状態、上位4ビットが同期区分。
    /// </summary>
    class RecStateBlock : MyDebugTrace
    {
        public byte tableData { get; set; }

        /// <summary>
        /// No display form is kept, so the raw byte is traced in both slots. The nibble split
        /// described above is not decoded here.
        /// </summary>
        public void SetCnvData(byte d)
        {
            tableData = d;
            TraceData(this.GetType(), tableData, tableData);
        }
    }

    /// <summary>
    /// 同期状態
    /// </summary>
    class RecSyncState
    {
    }

    /// <summary>
    /// 本機に保存されている記録の数
    /// </summary>
    class RecListCountBlock : MyDebugTrace
    {
        public byte tableData { get; set; }
        public string dispData { get; set; }

        /// <summary>
        /// The display form is just the decimal count, so 3 becomes "3".
        /// </summary>
        public void SetCnvData(byte d)
        {
            tableData = d;
            dispData = d.ToString();
            TraceData(this.GetType(), dispData, tableData);
        }
    }

    /// <summary>
    /// 記録メディアの空きバイト数(GetDeviceInfoの最後の出力)
    /// </summary>
    class RecUseMemByteCountBlock : MyDebugTrace
    {
        public uint tableData { get; set; }

        public void SetCnvData(uint d)
        {
            tableData = d;
            TraceData(this.GetType(), tableData, tableData);
        }

        public string RecUseMemPerString()
        {
            // N0 adds group separators and no decimals, so 1234567 becomes "1,234,567 bytes" in a
            // culture that groups with commas.
            return string.Format("{0:N0} bytes", tableData);
        }
    }
}
