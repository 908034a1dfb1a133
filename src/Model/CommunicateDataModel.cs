/*
 * Holds the communication state shared between the screens and the command workers: the target
 * unit, view-model references, button flags and progress, raised through property notifications.
 * Each CreateSendComData method packs a command payload into an ArrayList whose first element is
 * always this model, so the receiver reaches the shared state from the payload.
 * Com_0x31_Buff_ToByteArray and its helpers patch a settings table already read from the unit, in
 * place at fixed byte offsets, keeping the bytes the unit decides. The view-model properties must
 * be assigned before the methods that use them run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Threading;
using IXDAZO.Func;
using IXDAZO.Helper;
using IXDAZO.Properties;
using IXDAZO.View;
using IXDAZO.ViewModel;

namespace IXDAZO.Model
{
    /// <summary>
    /// 通信で共有するデータ。通信先(comInfo)、画面のViewModel、ボタンの状態と進捗、
    /// 各コマンドの送信データの作成と、設定テーブルへの書込みを持つ。
    /// </summary>
    class CommunicateDataModel : ViewModelBase
    {
        /// <summary>
        /// Compared with the 16-bit value read from offset 718 of the received table, to decide
        /// which model-specific bytes are written.
        /// </summary>
        private const ushort DEVCODE_4V = 0x0482;
        private const ushort DEVCODE_4TC = 0x0496;
        /// <summary>
        /// A channel whose kind byte equals this takes its TC type block instead of its voltage
        /// range. When the first channel at offset 64 has this value, the scale area is skipped.
        /// </summary>
        private const byte TC_KIND = 13;

        /// <summary>
        /// The settings data every payload refers to; CreateSendComData_Command0x54_a writes screen
        /// values back into it.
        /// </summary>
        private readonly IXDAZOData _td;
        // Held as object so that this class loads without the window's assembly; only the property names its type.
        private object _dlFileListWindow;
        /// <summary>
        /// Starts true so communication is allowed before any command runs.
        /// </summary>
        private bool _canComFlag = true;
        private bool _is0x20EnableFlag;
        private bool _isDelBtnEnableFlag;
        private bool _isStartCom0x21Flag;
        private int _progressData;
        private string _downloadNumLabel;
        private string _downloadNumStr;

        public CommunicateDataModel(IXDAZOData d)
        {
            _td = d;
            // A new ComDataInfo starts with comNum -1 and no kind, so no unit is targeted yet.
            comInfo = new ComDataInfo();
            LastSaveListCount = -1;
        }

        /// <summary>通信中は閉じるボタンを無効にする</summary>
        public event MainWindowViewModel.MyEventHandler RequestEnable;

        /// <summary>通信先</summary>
        public ComDataInfo comInfo;

        /// <summary>このモデルを作った画面のスレッドのディスパッチャ</summary>
        public readonly Dispatcher UIDispatcher = Dispatcher.CurrentDispatcher;

        public MCR4VKindEnum KindEnum { get; set; }

        /// <summary>
        /// Needed by CreateSendComData_Command0x54_a. SetTimeVM is needed by
        /// CreateSendComData_Command0x69, and the save-list view models by the Clear methods; each
        /// is dereferenced without a null check.
        /// </summary>
        public MainWindowViewModel MainWindowVM { get; set; }
        public AllBodyInfoViewModel AllBodyInfoVM { get; set; }
        public AllCOMBodyListViewModel AllCOMBodyListVM { get; set; }
        public AllSaveDataListViewModel AllSaveDataListVM { get; set; }
        public SaveDataListViewModel SelectSaveDataListVM { get; set; }
        public SetTimeViewModel SetTimeVM { get; set; }

        public dlFileListView DlFileListWindow
        {
            // The cast can only fail if the field holds something other than a dlFileListView,
            // which the setter's parameter type rules out.
            get { return (dlFileListView)_dlFileListWindow; }
            set { _dlFileListWindow = value; }
        }

        /// <summary>通信できるか。通信中はfalse。</summary>
        public bool CanComFlag
        {
            get { return _canComFlag; }
            set
            {
                // The handler is copied to a local first, so an unsubscribe between the check and
                // the call cannot cause a null call. The event fires on every set, even when the
                // value is unchanged, and no PropertyChanged is raised.
                _canComFlag = value;
                MainWindowViewModel.MyEventHandler handler = RequestEnable;
                if (handler != null)
                {
                    handler(this, new MyCloseBtnEventArgs() { isEnable = value });
                }
            }
        }

        public bool Is0x20EnableFlag
        {
            get { return _is0x20EnableFlag; }
            // These setters raise PropertyChanged on every assignment, including assignments of
            // the current value.
            set { _is0x20EnableFlag = value; OnPropertyChanged("Is0x20EnableFlag"); }
        }

        public bool IsDelBtnEnableFlag
        {
            get { return _isDelBtnEnableFlag; }
            set { _isDelBtnEnableFlag = value; OnPropertyChanged("IsDelBtnEnableFlag"); }
        }

        public bool IsStartCom0x21Flag
        {
            get { return _isStartCom0x21Flag; }
            set { _isStartCom0x21Flag = value; OnPropertyChanged("IsStartCom0x21Flag"); }
        }

        /// <summary>最後に読んだ保存リストの件数(記録中のデータを含む)。-1は未読込み。</summary>
        public int LastSaveListCount { get; set; }

        /// <summary>進捗(0～100)</summary>
        public int ProgressData
        {
            get { return _progressData; }
            // No clamping is done here, so keeping the 0 to 100 range falls to the code that sets
            // it.
            set { _progressData = value; OnPropertyChanged("ProgressData"); }
        }

        public string DownloadNumLabel
        {
            get { return _downloadNumLabel; }
            set { _downloadNumLabel = value; OnPropertyChanged("DownloadNumLabel"); }
        }

        public string DownloadNumStr
        {
            get { return _downloadNumStr; }
            set { _downloadNumStr = value; OnPropertyChanged("DownloadNumStr"); }
        }

        #region 保存リスト

        /// <summary>
        /// 表示中の保存リストと、通信先の本機の保存リストをクリアする
        /// </summary>
        public void ClearSaveList()
        {
            SelectSaveDataListVM.SaveDataLists.Clear();
            // The list for the current target is picked by comInfo.slaveNum, with 0 for the
            // master.
            AllSaveDataListVM[comInfo.slaveNum].SaveDataLists.Clear();
        }

        /// <summary>
        /// すべての保存リストと本機の一覧をクリアする
        /// </summary>
        public void ClearSaveListAll()
        {
            SelectSaveDataListVM.SaveDataLists.Clear();
            foreach (SaveDataListViewModel vm in AllSaveDataListVM)
            {
                vm.SaveDataLists.Clear();
            }
            // Unlike ClearSaveList, this also empties the list of connected units.
            AllCOMBodyListVM.ComBodyList.Clear();
        }

        #endregion

        #region 送信データ作成

        public object CreateSendComData_Command0x20_All()
        {
            // The second element is an empty List<Command_Send_0x20> rather than a single payload;
            // CreateSendComData_Command0x68 builds the same shape.
            return new ArrayList() { this, new List<Command_Send_0x20>() };
        }

        public object CreateSendComData_Command0x20_A()
        {
            return new ArrayList() { this, new Command_Send_0x20() { ixdazoData = _td } };
        }

        public object CreateSendComData_DownloadData()
        {
            // Only the model itself is sent; 0x32, 0x32A and 0x33 use the same one-element shape.
            return new ArrayList() { this };
        }

        /// <summary>
        /// 記録開始。スケールと単位は0x54_Aで送るので、ここでは書き換えない。
        /// </summary>
        public object CreateSendComData_Command0x31(bool chgFlag_warn)
        {
            // Elements are [0] this, [1] the payload referencing _td, [2] chgFlag_warn and [3] a
            // fixed false.
            return new ArrayList() { this, new Command_Send_0x31() { ixdazoData = _td }, chgFlag_warn, false };
        }

        public object CreateSendComData_Command0x32()
        {
            return new ArrayList() { this };
        }

        public object CreateSendComData_Command0x32A()
        {
            return new ArrayList() { this };
        }

        public object CreateSendComData_Command0x33()
        {
            return new ArrayList() { this };
        }

        public object CreateSendComData_Command0x35()
        {
            return new ArrayList() { this, new Command_Send_0x35() };
        }

        /// <summary>
        /// 設定テーブルの先頭からMaxHeaderSizeバイトを書き込む
        /// </summary>
        public object CreateSendComData_Command0x54(bool chgFlag_idle)
        {
            // Covers MaxHeaderSize bytes from the start of the table; element [2] carries
            // chgFlag_idle.
            Command_Send_0x54 sd = new Command_Send_0x54()
            {
                ixdazoData = _td,
                szData = Settings.Default.MaxHeaderSize,
                startPos = 0,
            };
            return new ArrayList() { this, sd, chgFlag_idle };
        }

        /// <summary>
        /// スケールと単位の書込み。画面のスケール設定を設定データに移し、チャンネルごとの換算フラグ(ChCount個)と、
        /// スケール・単位の領域(1個)を書き込む。
        /// </summary>
        public object CreateSendComData_Command0x54_a()
        {
            // The per-channel stride and the +15 offset of the conversion flag must match the
            // order SetChBlock writes from offset 64. If MaxChNameLen were 16, the stride would be
            // 40 and channel 2's flag would sit at 64 + 80 + 15 = 159.
            int chStride = 24 + Settings.Default.MaxChNameLen;
            ScaleAndUnitAllInfoViewModel scaleAll = MainWindowVM.Table1CntVM.ScaleAllSettingsVM.ScaleAllInfoVM;
            ArrayList sendData = new ArrayList() { this };
            for (int ch = 0; ch < Settings.Default.ChCount; ch++)
            {
                ScaleSettingsViewModel scaleCh = scaleAll[ch];
                OneRecScaleBlockList recScale = _td.recScaleBlockList.array[ch];
                // Screen values are copied into _td before the area is built, so _td keeps them
                // even when null is returned.
                recScale.recScaleChangeFlagBlock.SetCnvData(scaleCh.RecScaleSetFlagEnum);
                recScale.recScaleSlopeBlock.SetCnvData(scaleCh.ChgScaleSettingsVM.ScaleSlope);
                recScale.recScaleOffsetBlock.SetCnvData(scaleCh.ChgScaleSettingsVM.ScaleOffset);
                // The screen's selection is stored one higher: selection 3 writes 4 as the digit
                // count in the scale string.
                recScale.efNumber = scaleCh.ChgScaleSettingsVM.SelectedEffectiveNumber + 1;
                _td.unitItemList.array[ch].unitItemFileBlock.SetCnvData(scaleCh.SelectCombFileString);
                _td.unitItemList.array[ch].unitItemLCDBlock.SetCnvData(scaleCh.SelectCombLCDString);

                // One single-byte write per channel, so only the conversion flag changes and the
                // rest of each channel block stays as it is on the unit.
                sendData.Add(new Command_Send_0x54()
                {
                    writeData = new byte[] { recScale.recScaleChangeFlagBlock.tableData },
                    szData = 1,
                    startPos = 64 + chStride * ch + 15,
                });
            }
            byte[] area = CreateScaleUnitArea(_td);
            // Returning null instead of an ArrayList signals that the scale text of the channels
            // did not fit.
            if (area == null)
            {
                return null;
            }
            // The area starts right after the last channel block, which is the position SetChBlock
            // leaves and where Com_0x31_Buff_ToByteArray writes it when chgFlag_scale is set.
            sendData.Add(new Command_Send_0x54() { writeData = area, szData = area.Length, startPos = 64 + chStride * Settings.Default.ChCount });
            return sendData;
        }

        public object CreateSendComData_Command0x55()
        {
            return new ArrayList() { this, new Command_Send_0x55() { ixdazoData = _td } };
        }

        public object CreateSendComData_Command0x68()
        {
            return new ArrayList() { this, new List<Command_Send_0x20>() };
        }

        /// <summary>
        /// 時刻設定。時刻とUTCとの差、サマータイムの差(秒)。
        /// </summary>
        public object CreateSendComData_Command0x69()
        {
            DateTime t = SetTimeVM.RetSendTime();
            TimeZoneInfo tz = TimeZoneInfo.Local;
            Command_Send_0x69 sd = new Command_Send_0x69()
            {
                yearData = t.Year,
                monData = t.Month,
                dayData = t.Day,
                hourData = t.Hour,
                minData = t.Minute,
                secData = t.Second,
                cmsecData = t.Millisecond / 10,
                diffTimeData = (int)tz.BaseUtcOffset.TotalSeconds,
                dstTimeData = (int)(tz.GetUtcOffset(t) - tz.BaseUtcOffset).TotalSeconds,
            };
            return new ArrayList() { this, sd };
        }

        /// <summary>
        /// 子機サーチ。[2]が親機の保存リストの読込みに使われる。
        /// </summary>
        public object CreateSendComData_Command0xf1()
        {
            // Slot [1] is null in this payload.
            return new ArrayList() { this, null, new List<Command_Send_0x20>() };
        }

        #endregion

        #region 設定テーブルへの書込み

        public void AddToHWArray(byte[] d, ref int pos, ref byte[] getData)
        {
            // Copies all of d at pos and advances pos by its length; a write past the end of
            // getData throws from BlockCopy.
            Buffer.BlockCopy(d, 0, getData, pos, d.Length);
            pos += d.Length;
        }

        public void AddToHWArray(byte d, ref int pos, ref byte[] getData)
        {
            getData[pos++] = d;
        }

        /// <summary>
        /// 設定データを本機の設定テーブルに書き込む。ComFunc.Com_0x55_ByteArray_ToBuffの逆変換。
        /// getDataには本機から読んだテーブルが入っていて、機種コード、チャンネルの種類、記録のバイト数など
        /// 本機が決める値はそのまま残す。スケールと単位の領域はchgFlag_scaleのときだけ書き換える。
        /// スケールの文字列が領域に収まらない場合はfalse。
        /// </summary>
        public bool Com_0x31_Buff_ToByteArray(IXDAZOData setData, ref byte[] getData, bool chgFlag_warn, bool chgFlag_scale)
        {
            // Read before anything is written, so the model check uses the unit's own code.
            ushort devCode = BitConverter.ToUInt16(getData, 718);
            int pos = 0;
            // Fields sit at fixed offsets, with pos reset to 8, 32, 41, 64 and 706. Bytes skipped
            // between groups keep the unit's values, and a change in one field's width cannot
            // shift the next group.
            AddToHWArray(BitConverter.GetBytes(setData.recStartTimeBlock.tableData), ref pos, ref getData);
            pos = 8;
            AddToHWArray(BitConverter.GetBytes(setData.recStartToTimeBlock.tableData), ref pos, ref getData);
            AddToHWArray(BitConverter.GetBytes(setData.recIntervalBlock.tableData), ref pos, ref getData);
            AddToHWArray(BitConverter.GetBytes(setData.recAvrIntervalBlock.tableData), ref pos, ref getData);
            AddToHWArray(setData.recStartKindBlock.tableData, ref pos, ref getData);
            AddToHWArray(setData.recModeBlock.tableData, ref pos, ref getData);
            AddToHWArray(setData.recChFlagBlockList.RetChFlagData(), ref pos, ref getData);
            // Bit 0: averaged, bit 1: synchronous, bit 2: slave; the other bits stay as read.
            int mode = getData[pos] & ~0x07;
            mode |= setData.recVKindBlock_InstOrAvr.RetCnvData();
            mode |= setData.recVKindBlock_Sync.dispData == RecVKind_SyncOrASync_Enum.Douki ? 0x02 : 0;
            mode |= setData.recVKindBlock_MasterOrSlave.dispData == RecVKind_MasterOrSlave_Enum.Slave ? 0x04 : 0;
            // Example: a read byte 0xF2, with synchronous and slave selected and 0 from
            // recVKindBlock_InstOrAvr, gives 0xF0 | 0x02 | 0x04 = 0xF6.
            AddToHWArray((byte)mode, ref pos, ref getData);
            AddToHWArray(setData.recVKindBlock_Avr.tableData, ref pos, ref getData);
            AddToHWArray(setData.recPreheatBlock.tableData, ref pos, ref getData);
            AddToHWArray(BitConverter.GetBytes(setData.recPreheatTimeBlock.tableData), ref pos, ref getData);
            AddToHWArray(setData.recEndTriggerBlock_Flag.tableData, ref pos, ref getData);
            AddToHWArray(setData.recEndTriggerBlock_Ch.tableData, ref pos, ref getData);
            AddToHWArray(setData.recEndTriggerBlock_Slope.tableData, ref pos, ref getData);
            pos = 32;
            AddToHWArray(BitConverter.GetBytes(setData.recEndTriggerBlock_EndToTime.tableData), ref pos, ref getData);
            AddToHWArray(BitConverter.GetBytes(setData.recEndTriggerBlock_VoltLevel.tableData), ref pos, ref getData);
            // Byte 40, and byte 45 below, are written only for DEVCODE_4V; on other models both
            // keep the values read from the unit.
            if (devCode == DEVCODE_4V)
            {
                getData[40] = setData.recFreqFilterBlock.tableData;
            }
            pos = 41;
            AddToHWArray(setData.recBluetoothSettingsBlock.tableData, ref pos, ref getData);
            AddToHWArray(setData.recAutoKeyLockBlock.tableData, ref pos, ref getData);
            AddToHWArray(setData.recAutoKeyLockToTimeBlock.tableData, ref pos, ref getData);
            AddToHWArray(setData.recKeyLockBlock.tableData, ref pos, ref getData);
            if (devCode == DEVCODE_4V)
            {
                getData[45] = setData.startDetailBlock.tableData;
            }

            pos = 64;
            SetChBlock(setData, ref pos, ref getData);

            // The choice rests on the first channel's kind as read, because SetChBlock skips every
            // kind byte.
            if (getData[64] != TC_KIND)
            {
                if (chgFlag_scale)
                {
                    byte[] area = CreateScaleUnitArea(setData);
                    if (area == null)
                    {
                        // When false is returned, getData has already been changed in place up to
                        // the end of the channel blocks.
                        return false;
                    }
                    AddToHWArray(area, ref pos, ref getData);
                }
            }
            else if (devCode == DEVCODE_4TC)
            {
                // For DEVCODE_4TC tables, 256 bytes of AdjustmentInfoTC replace offsets 224 to
                // 479; a TC table with any other code gets neither the scale area nor this block.
                Buffer.BlockCopy(setData.AdjustmentInfoTC, 0, getData, 224, 256);
            }
            pos = 706;
            AddToHWArray(BitConverter.GetBytes(setData.recStartTimeUTCOffset.tableData), ref pos, ref getData);
            AddToHWArray(BitConverter.GetBytes(setData.recStartTimeSummerTime.tableData), ref pos, ref getData);
            return true;
        }

        /// <summary>
        /// チャンネルごとのブロック。先頭のチャンネルの種類は本機の値のまま。
        /// </summary>
        private void SetChBlock(IXDAZOData setData, ref int pos, ref byte[] getData)
        {
            for (int ch = 0; ch < Settings.Default.ChCount; ch++)
            {
                OneWarnJudgeBlockList warnJudge = setData.warnJudgeBlockList.array[ch];
                // The kind byte itself is never written; isTC chooses between the TC type and the
                // voltage range for the next byte.
                bool isTC = getData[pos] == TC_KIND;
                pos += 1;
                AddToHWArray(isTC ? setData.recTCTypeBlockList.array[ch].tableData : setData.recVRangeBlockList.array[ch].tableData, ref pos, ref getData);
                AddToHWArray(BitConverter.GetBytes(warnJudge.recWarnJudgeSpanBlock.tableData), ref pos, ref getData);
                AddToHWArray(BitConverter.GetBytes(warnJudge.recLLimitBlock.tableData2), ref pos, ref getData);
                AddToHWArray(BitConverter.GetBytes(warnJudge.recULimitBlock.tableData2), ref pos, ref getData);
                // Bit 0: lower limit, bit 1: upper limit; the other bits stay as read.
                int limitFlag = warnJudge.recALLLimitFlagBlock.tableData & ~0x03;
                // Any nonzero flag value sets its bit.
                limitFlag |= warnJudge.recLLimitFlagBlock.tableData != 0 ? 0x01 : 0;
                limitFlag |= warnJudge.recULimitFlagBlock.tableData != 0 ? 0x02 : 0;
                AddToHWArray((byte)limitFlag, ref pos, ref getData);
                AddToHWArray(setData.recScaleBlockList.array[ch].recScaleChangeFlagBlock.tableData, ref pos, ref getData);
                AddToHWArray(BitConverter.GetBytes(warnJudge.recLLimitWarnStartTimeBlock.tableData), ref pos, ref getData);
                AddToHWArray(BitConverter.GetBytes(warnJudge.recULimitWarnStartTimeBlock.tableData), ref pos, ref getData);
                byte[] chName = new byte[Settings.Default.MaxChNameLen];
                byte[] name = setData.recChNameBlockList.array[ch].tableData;
                // Shorter names are zero-padded and longer ones are cut: a 20-byte name with
                // MaxChNameLen 16 keeps its first 16 bytes.
                Buffer.BlockCopy(name, 0, chName, 0, Math.Min(name.Length, chName.Length));
                AddToHWArray(chName, ref pos, ref getData);
            }
        }

        /// <summary>
        /// スケールの領域(チャンネルごとに "傾き\n切片\n有効桁数\n単位\n" を続けて詰める)と、
        /// LCD単位の領域(チャンネルごとにUnitHeaderSizeバイト)。スケールの文字列が収まらない場合はnull。
        /// </summary>
        private byte[] CreateScaleUnitArea(IXDAZOData setData)
        {
            // Channel strings are packed back to back, not in fixed slots, so the limit applies to
            // the total of all channels and one long scale can push the total over.
            int scaleSize = Settings.Default.ScaleHeaderSize * Settings.Default.ChCount;
            byte[] area = new byte[scaleSize + Settings.Default.UnitHeaderSize * Settings.Default.ChCount];
            int pos = 0;
            for (int ch = 0; ch < Settings.Default.ChCount; ch++)
            {
                OneRecScaleBlockList recScale = setData.recScaleBlockList.array[ch];
                UnitItemString unit = setData.unitItemList.array[ch].unitItemFileBlock.tableData;
                // Example: slope "1.5", offset "-2", efNumber 4 and unit "mV" give
                // "1.5\n-2\n4\nmV\n", which is 12 bytes; a null unit leaves an empty line.
                string sc = recScale.recScaleSlopeBlock.dispData + "\n" + recScale.recScaleOffsetBlock.dispData + "\n"
                    + recScale.efNumber + "\n" + (unit != null ? unit.UnitItemStr : "") + "\n";
                // Shift_JIS encodes each ASCII character as one byte, so the example stays 12
                // bytes, while other characters can take two.
                byte[] scBytes = Encoding.GetEncoding("Shift_JIS").GetBytes(sc);
                if (pos + scBytes.Length > scaleSize)
                {
                    return null;
                }
                AddToHWArray(scBytes, ref pos, ref area);
            }
            // The LCD part always begins at scaleSize, and unused scale bytes stay zero.
            pos = scaleSize;
            for (int ch = 0; ch < Settings.Default.ChCount; ch++)
            {
                AddToHWArray(UnitItem.CreateBuffToHWByteArray(setData.unitItemList.array[ch].unitItemLCDBlock.tableData), ref pos, ref area);
            }
            return area;
        }

        #endregion
    }
}
