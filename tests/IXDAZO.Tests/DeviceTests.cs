using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using IXDAZO.Func;
using IXDAZO.Helper;
using IXDAZO.Model;
using IXDAZO.Properties;
using IXDAZO.ViewModel;
using Xunit;

namespace IXDAZO.Tests
{
    /// <summary>
    /// Each device job through ComFunc's own Com_* method against the recorder stand-in.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// Connects to the port and leaves count stored recordings behind. Each one is started with
        /// StartRecording(serial, 10, 0), given 60 ms and stopped, and the stop must return 0. With
        /// count 0 it only connects.
        /// </summary>
        private static CommunicateDataModel ConnectWithRecords(ushort port, int count)
        {
            CommunicateDataModel dm = TestEnv.Connect(port);
            for (int i = 0; i < count; i++)
            {
                TestEnv.StartRecording(dm.comInfo.serialNum, 10, 0);
                // The pause lets samples accumulate before the stop, so the stored recording holds
                // data; the download test needs a non-empty block.
                Thread.Sleep(60);
                Assert.Equal(0, MCR4V_CS.TdMCR4VCom_RecStop(dm.comInfo.serialNum, 5000));
            }
            return dm;
        }

        /// <summary>
        /// The rows ComRes_0x20 builds from a list read: record N first, down to 0.
        /// </summary>
        private static ArrayList ReadList(CommunicateDataModel dm, ComFunc cf)
        {
            int errCode;
            ArrayList list = TestEnv.Run(cf.Com_0x20, dm.CreateSendComData_Command0x20_All(), out errCode);
            Assert.Equal(0, errCode);
            // The rows go into the list of the unit chosen by comInfo.slaveNum, the same per-unit
            // list that Check marks.
            SaveDataListViewModel vm = dm.AllSaveDataListVM[dm.comInfo.slaveNum];
            vm.SaveDataLists.Clear();
            // Walking the reply backwards numbers the rows from Count-1 down to 0, so row i stands
            // for entry i; with three entries the rows are 2, 1, 0.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                // CrtDataExistFlag is taken from entry 0 for every row, so it tells whether the
                // current recording holds data.
                vm.SaveDataLists.Add(new SaveDataListModel() { SaveDataNumber = i, CrtDataExistFlag = ((IXDAZOData)list[0]).recvByteCountBlock.tableData != 0 });
            }
            // Kept for the download, which DownloadAfterTheListChangedIsRefused shows refuses with
            // ErrCode_DiffSaveList once the device's list no longer matches the one read.
            dm.LastSaveListCount = list.Count;
            return list;
        }

        private static void Check(CommunicateDataModel dm, params int[] numbers)
        {
            foreach (SaveDataListModel row in dm.AllSaveDataListVM[dm.comInfo.slaveNum].SaveDataLists)
            {
                // Rows not named are switched OFF, so marks from an earlier Check never carry
                // over. The numbers are SaveDataNumber values, not positions in the list.
                row.ChkFlag = numbers.Contains(row.SaveDataNumber) ? RecCommonFlagEnum.ON : RecCommonFlagEnum.OFF;
            }
        }

        /// <summary>
        /// Picks a row of the unit combo and lets Communicate.SetSerialNum take it, as it does
        /// before every command. The combo's setter also switches MainWindowViewModel's list, which
        /// does not load here, so the row is set on its field.
        /// </summary>
        private static void Pick(CommunicateDataModel dm, int index)
        {
            // The index is a position in AllCOMBodyListVM's list, in the order AddComBodyList
            // added the units.
            typeof(AllCOMBodyListViewModel).GetField("_selectCOMBodyListIndex", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dm.AllCOMBodyListVM, index);
            // SetSerialNum takes no arguments and works through the dm given to the new
            // Communicate, so that object is used only for this call.
            typeof(Communicate).GetMethod("SetSerialNum", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Communicate(dm), null);
        }

        /// <summary>
        /// Two recordings plus the current entry give 3 entries. Entry 0 is the current one with a
        /// zero byte count, entry 1 a stored one with data, and the last reports the recorder kind.
        /// </summary>
        [Fact]
        public void ListReadsEveryStoredRecordAfterTheCurrentOne()
        {
            CommunicateDataModel dm = ConnectWithRecords(TestEnv.PortV, 2);
            // WorkerReportsProgress must be true, or ReportProgress on the worker throws.
            BackgroundWorker bw = new BackgroundWorker() { WorkerReportsProgress = true };
            List<int> progress = new List<int>();
            bw.ProgressChanged += (s, e) => progress.Add(e.ProgressPercentage);
            int errCode;
            ArrayList list = TestEnv.Run(new ComFunc(dm).Com_0x20, dm.CreateSendComData_Command0x20_All(), out errCode, bw);

            Assert.Equal(0, errCode);
            Assert.Equal(100, progress.Max());
            Assert.Equal(3, list.Count);
            Assert.Equal(0u, ((IXDAZOData)list[0]).recvByteCountBlock.tableData);
            Assert.True(((IXDAZOData)list[1]).recvByteCountBlock.tableData > 0);
            Assert.Equal(MCR4VKindEnum.V, ((IXDAZOData)list[2]).bodyKindBlock.dispData);
        }

        /// <summary>
        /// Runs once per recorder kind with its sample width, 4 bytes for V and 2 for TC. With two
        /// recordings and only row 1 checked, the reply holds exactly one block, numbered 1.
        /// </summary>
        [Theory]
        [InlineData(TestEnv.PortV, 4)]
        [InlineData(TestEnv.PortTC, 2)]
        public void DownloadWritesTheCheckedRecordingToAFile(ushort port, int bytesPerSample)
        {
            CommunicateDataModel dm = ConnectWithRecords(port, 2);
            ComFunc cf = new ComFunc(dm);
            ReadList(dm, cf);
            Check(dm, 1);

            int errCode;
            ArrayList result = TestEnv.Run(cf.Com_0x21, dm.CreateSendComData_DownloadData(), out errCode);

            Assert.Equal(0, errCode);
            Command_Recv_0x21.OneBlockData block = ((Command_Recv_0x21)result[0]).gDatas.Single();
            Assert.Equal(1, block.blockNum);
            Assert.Equal(block.tdData.recvByteCountBlock.tableData, (uint)block.data.Length);
            // The data must be whole groups of 4 samples: a multiple of 16 bytes on V and 8 on TC.
            Assert.Equal(0, block.data.Length % (4 * bytesPerSample));
            Assert.True(block.data.Length > 0);
            string path = Path.Combine(TestEnv.Folder, "download" + port + Resources.FileExt);
            // FileR4T handles TC data and FileR4V everything else; either way the written file
            // must be the header followed by the data, byte for byte.
            FileR4V file = block.tdData.bodyKindBlock.dispData == MCR4VKindEnum.TC ? new FileR4T(path) : new FileR4V(path);
            Assert.True(file.MyCreateFile(block.header, block.data));
            Assert.Equal(block.header.Concat(block.data).ToArray(), File.ReadAllBytes(path));
        }

        /// <summary>
        /// Anything between ReadList and the download that changes the device's list must make the
        /// download fail. Here the trigger is a fresh connect on the same port.
        /// </summary>
        [Fact]
        public void DownloadAfterTheListChangedIsRefused()
        {
            CommunicateDataModel dm = ConnectWithRecords(TestEnv.PortV, 1);
            ComFunc cf = new ComFunc(dm);
            ReadList(dm, cf);
            Check(dm, 1);
            ConnectWithRecords(TestEnv.PortV, 0);

            int errCode;
            TestEnv.Run(cf.Com_0x21, dm.CreateSendComData_DownloadData(), out errCode);

            Assert.Equal(Settings.Default.ErrCode_DiffSaveList, errCode);
        }

        /// <summary>
        /// A recording started with 1000 and 3600 and stopped at once stores no samples, so
        /// downloading it as row 1 gives ErrCode_NoDlData.
        /// </summary>
        [Fact]
        public void DownloadOfARecordingWithoutDataIsRefused()
        {
            CommunicateDataModel dm = TestEnv.Connect(TestEnv.PortV);
            TestEnv.StartRecording(dm.comInfo.serialNum, 1000, 3600);
            MCR4V_CS.TdMCR4VCom_RecStop(dm.comInfo.serialNum, 5000);
            ComFunc cf = new ComFunc(dm);
            ReadList(dm, cf);
            Check(dm, 1);

            int errCode;
            TestEnv.Run(cf.Com_0x21, dm.CreateSendComData_DownloadData(), out errCode);

            Assert.Equal(Settings.Default.ErrCode_NoDlData, errCode);
        }

        /// <summary>
        /// One checked row has data and the other, the recording stopped at once, has none. A
        /// single empty recording among the checked rows fails the whole download with
        /// ErrCode_NoDlData.
        /// </summary>
        [Fact]
        public void DownloadReportsAnEarlierRecordingWithoutData()
        {
            CommunicateDataModel dm = ConnectWithRecords(TestEnv.PortV, 1);
            TestEnv.StartRecording(dm.comInfo.serialNum, 1000, 3600);
            MCR4V_CS.TdMCR4VCom_RecStop(dm.comInfo.serialNum, 5000);
            ComFunc cf = new ComFunc(dm);
            ReadList(dm, cf);
            Check(dm, 1, 2);

            int errCode;
            TestEnv.Run(cf.Com_0x21, dm.CreateSendComData_DownloadData(), out errCode);

            Assert.Equal(Settings.Default.ErrCode_NoDlData, errCode);
        }

        /// <summary>
        /// Calling CancelAsync before Run sets CancellationPending from the start, which requires
        /// WorkerSupportsCancellation. The download then stops before the first recording and
        /// returns a reply with no blocks; errCode is not checked.
        /// </summary>
        [Fact]
        public void DownloadCancelledBeforeTheFirstRecordingEndsQuietly()
        {
            CommunicateDataModel dm = ConnectWithRecords(TestEnv.PortV, 1);
            ComFunc cf = new ComFunc(dm);
            ReadList(dm, cf);
            Check(dm, 1);
            BackgroundWorker bw = new BackgroundWorker() { WorkerSupportsCancellation = true };
            bw.CancelAsync();

            int errCode;
            ArrayList result = TestEnv.Run(cf.Com_0x21, dm.CreateSendComData_DownloadData(), out errCode, bw);

            Assert.Empty(((Command_Recv_0x21)result[0]).gDatas);
        }

        /// <summary>
        /// Two calls to CreateSendComData_Command0x20_A hand out the same IXDAZOData, so td from
        /// the first call is the object Com_0x20_A fills and returns. Zeroing the interval and then
        /// running Com_0x55 shows that the command overwrites the shared data with the recorder's
        /// value.
        /// </summary>
        [Fact]
        public void SettingsAndTableAreReadIntoTheSharedData()
        {
            CommunicateDataModel dm = TestEnv.Connect(TestEnv.PortTC);
            ComFunc cf = new ComFunc(dm);
            IXDAZOData td = ((Command_Send_0x20)((ArrayList)dm.CreateSendComData_Command0x20_A())[1]).ixdazoData;

            int errCode;
            ArrayList result = TestEnv.Run(cf.Com_0x20_A, dm.CreateSendComData_Command0x20_A(), out errCode);
            Assert.Equal(0, errCode);
            Assert.Same(td, result[0]);
            Assert.Equal(MCR4VKindEnum.TC, td.bodyKindBlock.dispData);
            // Channel names come back padded with NUL characters, so they are trimmed before
            // comparing.
            Assert.Equal("CH2", td.recChNameBlockList.array[1].dispData.TrimEnd('\0'));

            td.recIntervalBlock.SetCnvData(0);
            TestEnv.Run(cf.Com_0x55, dm.CreateSendComData_Command0x55(), out errCode);
            Assert.Equal(0, errCode);
            Assert.Equal(1000, td.recIntervalBlock.tableData);
        }

        /// <summary>
        /// For a V recorder, channel 1's settings table has a Range row showing that channel's
        /// range text and no thermocouple-type row.
        /// </summary>
        [Fact]
        public void VoltageSettingsShowTheRangeRowsAndNoThermocoupleType()
        {
            CommunicateDataModel dm = TestEnv.Connect(TestEnv.PortV);
            int errCode;
            IXDAZOData td = (IXDAZOData)TestEnv.Run(new ComFunc(dm).Com_0x20_A, dm.CreateSendComData_Command0x20_A(), out errCode)[0];
            Assert.Equal(0, errCode);

            SettingsTableViewModel vm = new SettingsTableViewModel(td);
            Assert.Contains(vm.SettingsTableCh1, row => row.ItemStr == Resources.Range && row.ContentStr == td.recVRangeBlockList.array[0].dispData);
            Assert.DoesNotContain(vm.SettingsTableCh1, row => row.ItemStr == Resources.ThermoCoupleType);
        }

        /// <summary>
        /// Writes nearly every setting with Com_0x54 and reads them back with Com_0x55. Both
        /// recorder kinds run it. Frequency filter and start detail come back ON only on V and read
        /// OFF on TC, even though ON was sent.
        /// </summary>
        [Theory]
        [InlineData(TestEnv.PortV)]
        [InlineData(TestEnv.PortTC)]
        public void SentSettingsAreReadBackUnchanged(ushort port)
        {
            CommunicateDataModel dm = TestEnv.Connect(port);
            ComFunc cf = new ComFunc(dm);
            int errCode;
            IXDAZOData td = (IXDAZOData)TestEnv.Run(cf.Com_0x20_A, dm.CreateSendComData_Command0x20_A(), out errCode)[0];
            td.recStartTimeBlock.SetCnvData(1800000000u, 0, 0);
            td.recStartToTimeBlock.SetCnvData(5u);
            td.recIntervalBlock.SetCnvData(500);
            td.recStartKindBlock.SetCnvData(RecStartKindEnum.Yoyaku);
            td.recModeBlock.SetCnvData(RecModeEnum.OneTime);
            td.recChFlagBlockList.array[1].SetCnvData(RecCommonFlagEnum.OFF);
            td.recVKindBlock_InstOrAvr.SetCnvData(RecVKind_InstOrAvr_Enum.Heikin);
            td.recVKindBlock_Sync.SetCnvData(RecVKind_SyncOrASync_Enum.Douki);
            td.recVKindBlock_MasterOrSlave.SetCnvData(RecVKind_MasterOrSlave_Enum.Slave);
            td.recPreheatBlock.SetCnvData(RecCommonFlagEnum.ON);
            td.recPreheatTimeBlock.SetCnvData("30");
            td.recEndTriggerBlock_Flag.SetCnvData(RecCommonFlagEnum.ON);
            td.recEndTriggerBlock_Ch.SetCnvData(RecEndTriggerChEnum.Ch3);
            // The level "1.5" reads back as 1500000, a factor of one million; the upper limit
            // "2.5" below likewise reads back as 2500000 in tableData2.
            td.recEndTriggerBlock_VoltLevel.SetCnvData("1.5", 2);
            td.recEndTriggerBlock_EndToTime.tableData = 90;
            td.recFreqFilterBlock.SetCnvData(RecCommonFlagEnum.ON);
            td.recKeyLockBlock.SetCnvData(RecCommonFlagEnum.ON);
            td.startDetailBlock.SetCnvData(RecCommonFlagEnum.ON);
            td.recVRangeBlockList.array[2].SetCnvData(RecVRangeDef._6V);
            td.recTCTypeBlockList.array[2].SetCnvData(ThermoCoupleTypeEnum.S.ToString());
            OneWarnJudgeBlockList warn = td.warnJudgeBlockList.array[3];
            warn.recWarnJudgeSpanBlock.tableData = 60000;
            warn.recLLimitBlock.SetCnvData("-1.25");
            warn.recULimitBlock.SetCnvData("2.5");
            warn.recULimitFlagBlock.SetCnvData(RecCommonFlagEnum.ON);
            td.recChNameBlockList.array[0].SetCnvData("Inlet");
            td.recStartTimeUTCOffset.tableData = 3600;

            TestEnv.Run(cf.Com_0x54, dm.CreateSendComData_Command0x54(false), out errCode);
            Assert.Equal(0, errCode);
            IXDAZOData back = new IXDAZOData();
            // A Com_0x55 send list is dm followed by the send object. Giving it a new IXDAZOData
            // means only values read from the recorder can pass the checks, never ones left in td.
            TestEnv.Run(cf.Com_0x55, new ArrayList() { dm, new Command_Send_0x55() { ixdazoData = back } }, out errCode);

            Assert.Equal(0, errCode);
            bool isV = port == TestEnv.PortV;
            Assert.Equal(1800000000u, back.recStartTimeBlock.tableData);
            Assert.Equal(5u, back.recStartToTimeBlock.tableData);
            Assert.Equal(500, back.recIntervalBlock.tableData);
            Assert.Equal(RecStartKindEnum.Yoyaku, back.recStartKindBlock.dispData);
            Assert.Equal(RecModeEnum.OneTime, back.recModeBlock.dispData);
            // 0x0D is binary 1101: bit 1 is clear for array[1], switched OFF above, and the other
            // three channel bits are set.
            Assert.Equal(0x0D, back.recChFlagBlockList.RetChFlagData());
            Assert.Equal(RecVKind_InstOrAvr_Enum.Heikin, back.recVKindBlock_InstOrAvr.dispData);
            Assert.Equal(RecVKind_SyncOrASync_Enum.Douki, back.recVKindBlock_Sync.dispData);
            Assert.Equal(RecVKind_MasterOrSlave_Enum.Slave, back.recVKindBlock_MasterOrSlave.dispData);
            Assert.Equal(RecCommonFlagEnum.ON, back.recPreheatBlock.dispData);
            Assert.Equal(30, back.recPreheatTimeBlock.tableData);
            Assert.Equal(RecCommonFlagEnum.ON, back.recEndTriggerBlock_Flag.dispData);
            Assert.Equal(RecEndTriggerChEnum.Ch3, back.recEndTriggerBlock_Ch.dispData);
            Assert.Equal(1500000, back.recEndTriggerBlock_VoltLevel.tableData);
            Assert.Equal(90u, back.recEndTriggerBlock_EndToTime.tableData);
            Assert.Equal(isV ? RecCommonFlagEnum.ON : RecCommonFlagEnum.OFF, back.recFreqFilterBlock.dispData);
            Assert.Equal(isV ? RecCommonFlagEnum.ON : RecCommonFlagEnum.OFF, back.startDetailBlock.dispData);
            Assert.Equal(RecCommonFlagEnum.ON, back.recKeyLockBlock.dispData);
            // Slot 2 is checked through the range list on V and the thermocouple-type list on TC,
            // whichever the port's recorder keeps; both sent values read back as 3.
            if (isV)
                Assert.Equal(3, back.recVRangeBlockList.array[2].tableData);
            else
                Assert.Equal(3, back.recTCTypeBlockList.array[2].tableData);
            OneWarnJudgeBlockList warnBack = back.warnJudgeBlockList.array[3];
            Assert.Equal(60000u, warnBack.recWarnJudgeSpanBlock.tableData);
            // The lower limit "-1.25" is shown with three decimals. Its flag stays OFF because
            // only the upper flag was set.
            Assert.Equal("-1.250", warnBack.recLLimitBlock.dispData);
            Assert.Equal(2500000, warnBack.recULimitBlock.tableData2);
            Assert.Equal(RecCommonFlagEnum.OFF, warnBack.recLLimitFlagBlock.dispData);
            Assert.Equal(RecCommonFlagEnum.ON, warnBack.recULimitFlagBlock.dispData);
            Assert.Equal("Inlet", back.recChNameBlockList.array[0].dispData.TrimEnd('\0'));
            Assert.Equal(3600, back.recStartTimeUTCOffset.tableData);
        }

        /// <summary>
        /// Com_0x31_Buff_ToByteArray's last argument decides whether the scale and unit part of the
        /// table is written. With false, bytes 224 up to 479 must still match the table as read.
        /// With true, scale entry 1 and unit entry 1 reach the recorder once SetSetTable stores the
        /// table. Entry 0's slope reading 1.0 shows the other entries are left alone.
        /// </summary>
        [Fact]
        public void ScaleAndUnitAreaIsWrittenOnlyWhenAsked()
        {
            CommunicateDataModel dm = TestEnv.Connect(TestEnv.PortV);
            ComFunc cf = new ComFunc(dm);
            int errCode;
            IXDAZOData td = (IXDAZOData)TestEnv.Run(cf.Com_0x20_A, dm.CreateSendComData_Command0x20_A(), out errCode)[0];
            OneRecScaleBlockList scale = td.recScaleBlockList.array[1];
            scale.recScaleSlopeBlock.SetCnvData("2.5");
            scale.recScaleOffsetBlock.SetCnvData("-1");
            scale.efNumber = 3;
            td.unitItemList.array[1].unitItemFileBlock.SetCnvData(new UnitItemString() { UnitItemStr = "mV" });
            td.unitItemList.array[1].unitItemLCDBlock.SetCnvData(UnitItem.CreateUnitItemTables("MV"));
            // The table starts as the recorder's current header, so only the fields td changes can
            // differ.
            byte[] table = new byte[Settings.Default.MaxTableByteCount];
            MCR4V_CS.TdMCR4VCom_GetDataHeader(dm.comInfo.serialNum, 0, table);
            byte[] unchanged = (byte[])table.Clone();

            Assert.True(dm.Com_0x31_Buff_ToByteArray(td, ref table, false, false));
            Assert.Equal(unchanged.Skip(224).Take(480 - 224), table.Skip(224).Take(480 - 224));
            Assert.True(dm.Com_0x31_Buff_ToByteArray(td, ref table, false, true));
            Assert.Equal(0, MCR4V_CS.TdMCR4VCom_SetSetTable(dm.comInfo.serialNum, table, Settings.Default.MaxHeaderSize, 0));

            IXDAZOData back = new IXDAZOData();
            TestEnv.Run(cf.Com_0x55, new ArrayList() { dm, new Command_Send_0x55() { ixdazoData = back } }, out errCode);
            OneRecScaleBlockList scaleBack = back.recScaleBlockList.array[1];
            Assert.Equal(2.5, scaleBack.recScaleSlopeBlock.tableData);
            Assert.Equal(-1.0, scaleBack.recScaleOffsetBlock.tableData);
            Assert.Equal(3, scaleBack.efNumber);
            Assert.Equal("mV", back.unitItemList.array[1].unitItemFileBlock.tableData.UnitItemStr);
            Assert.Equal("MV", back.unitItemList.array[1].unitItemLCDBlock.tableData.ToString());
            Assert.Equal(1.0, back.recScaleBlockList.array[0].recScaleSlopeBlock.tableData);
        }

        [Fact]
        public void StopEndsTheRecordingAndStoresIt()
        {
            CommunicateDataModel dm = TestEnv.Connect(TestEnv.PortV);
            ComFunc cf = new ComFunc(dm);
            int errCode;

            TestEnv.StartRecording(dm.comInfo.serialNum, 10, 0);
            TestEnv.Run(cf.Com_0x32, dm.CreateSendComData_Command0x32(), out errCode);
            Assert.Equal(0, errCode);

            uint toTime = 0, toTimeMs = 0;
            byte[] table = new byte[Settings.Default.MaxTableByteCount];
            MCR4V_CS.TdMCR4VCom_GetDataHeader(dm.comInfo.serialNum, 0, table);
            Assert.Equal(0, MCR4V_CS.TdMCR4VCom_SyncRecStart(dm.comInfo.serialNum, table, Settings.Default.MaxHeaderSize, ref toTime, ref toTimeMs, 3000));
            TestEnv.Run(cf.Com_0xf3, dm.CreateSendComData_Command0x32(), out errCode);
            Assert.Equal(0, errCode);

            // The erase-labelled stop falls back to the synchronized stop.
            Assert.Equal(0, MCR4V_CS.TdMCR4VCom_SyncRecStart(dm.comInfo.serialNum, table, Settings.Default.MaxHeaderSize, ref toTime, ref toTimeMs, 3000));
            TestEnv.Run(cf.Com_0x32_A, dm.CreateSendComData_Command0x32A(), out errCode);
            Assert.Equal(0, errCode);
            Assert.Equal(RecStartStateEnum.Stop, MCR4V_CS.MyRecStartState);
        }

        /// <summary>
        /// On an idle recorder, Com_0x32_A must fail with ErrCode_DelState rather than report a
        /// stop.
        /// </summary>
        [Fact]
        public void StopWhenNothingRecordsIsRefused()
        {
            CommunicateDataModel dm = TestEnv.Connect(TestEnv.PortV);
            int errCode;
            TestEnv.Run(new ComFunc(dm).Com_0x32_A, dm.CreateSendComData_Command0x32A(), out errCode);

            Assert.Equal(Settings.Default.ErrCode_DelState, errCode);
        }

        [Fact]
        public void StartWhileRecordingIsRefused()
        {
            CommunicateDataModel dm = TestEnv.Connect(TestEnv.PortV);
            TestEnv.StartRecording(dm.comInfo.serialNum, 10, 0);

            int errCode;
            TestEnv.Run(new ComFunc(dm).Com_0x31, dm.CreateSendComData_Command0x31(true), out errCode);

            Assert.Equal(Settings.Default.ErrCode_StartState, errCode);
        }

        /// <summary>
        /// Com_0x35 answers with a different model depending on AllBodyInfoVM.ComFlagID: 2 gives
        /// the unit's BodyInfoModel and 1 the ComportInfoModel of all ports. The list count "2"
        /// matches the two recordings made. With a synchronized recording running,
        /// BodyInfoViewModel.SetToControl shows Rec_Sync.
        /// </summary>
        [Fact]
        public void DeviceInformationIsReadAndPortsAreFound()
        {
            CommunicateDataModel dm = ConnectWithRecords(TestEnv.PortV, 2);
            ComFunc cf = new ComFunc(dm);
            int errCode;

            dm.AllBodyInfoVM.ComFlagID = 2;
            BodyInfoModel info = (BodyInfoModel)TestEnv.Run(cf.Com_0x35, dm.CreateSendComData_Command0x35(), out errCode)[0];
            Assert.Equal(0, errCode);
            Assert.Equal(SerialNumberDef.RetCnvData(dm.comInfo.serialNum), info.serialNumberBlock.dispData);
            Assert.Equal("1.23", info.firmVersionBlock.dispData);
            Assert.Equal("2", info.recListCountBlock.dispData);
            Assert.Equal(info.recUseMemByteCountBlock.tableData, MCR4V_CS.MyMemSpace);

            uint toTime = 0, toTimeMs = 0;
            byte[] table = new byte[Settings.Default.MaxTableByteCount];
            MCR4V_CS.TdMCR4VCom_GetDataHeader(dm.comInfo.serialNum, 0, table);
            Assert.Equal(0, MCR4V_CS.TdMCR4VCom_SyncRecStart(dm.comInfo.serialNum, table, Settings.Default.MaxHeaderSize, ref toTime, ref toTimeMs, 3000));
            BodyInfoViewModel shown = new BodyInfoViewModel();
            shown.SetToControl((BodyInfoModel)TestEnv.Run(cf.Com_0x35, dm.CreateSendComData_Command0x35(), out errCode)[0]);
            Assert.Equal(Resources.Rec_Sync, shown.SyncState);

            dm.AllBodyInfoVM.ComFlagID = 1;
            ComportInfoModel ports = (ComportInfoModel)TestEnv.Run(cf.Com_0x35, dm.CreateSendComData_Command0x35(), out errCode)[0];
            Assert.Equal(0, errCode);
            // Port lists are indexed from 0, so port p sits at p - 1.
            Assert.Equal((byte)1, (byte)ports.portInfoList[TestEnv.PortTC - 1]);
            Assert.Equal(Resources.DefBodyNameTC, ports.kindEnumInfoList[TestEnv.PortTC - 1]);
        }

        /// <summary>
        /// Three recordings plus the current entry make 4; deleting rows 1 and 3 leaves 2.
        /// Com_0x68_A then deletes every stored recording, leaving only the current entry.
        /// </summary>
        [Fact]
        public void DeleteRemovesTheCheckedRecordingsOrAll()
        {
            CommunicateDataModel dm = ConnectWithRecords(TestEnv.PortV, 3);
            ComFunc cf = new ComFunc(dm);
            ReadList(dm, cf);
            Check(dm, 1, 3);
            int errCode;

            ArrayList list = TestEnv.Run(cf.Com_0x68, dm.CreateSendComData_Command0x68(), out errCode);
            Assert.Equal(0, errCode);
            Assert.Equal(2, list.Count);

            list = TestEnv.Run(cf.Com_0x68_A, dm.CreateSendComData_Command0x68(), out errCode);
            Assert.Equal(0, errCode);
            Assert.Single(list);
        }

        /// <summary>
        /// Manual mode sends SetTimeVM's picked time. TimeMsec "670" becomes cmsecData 67, so that
        /// field holds hundredths of a second. Com_0x69 gets a plain object, and the recorder's
        /// clock still follows SetTimeVM.
        /// </summary>
        [Fact]
        public void ClockIsSetFromTheClockScreen()
        {
            CommunicateDataModel dm = TestEnv.Connect(TestEnv.PortV);
            ComFunc cf = new ComFunc(dm);
            DateTime picked = new DateTime(2031, 3, 4, 5, 6, 7);
            dm.SetTimeVM = new SetTimeViewModel(new SetTimeModel()) { SetTimeKindFlag = SetTimeKindEnum.Man, SetTime = picked, TimeMsec = "670" };
            Command_Send_0x69 sd = (Command_Send_0x69)((ArrayList)dm.CreateSendComData_Command0x69())[1];
            Assert.Equal(new[] { 7, 67 }, new[] { sd.secData, sd.cmsecData });
            int errCode;
            TestEnv.Run(cf.Com_0x69, new object(), out errCode);
            Assert.Equal(0, errCode);

            // A recording that starts at once takes its start time from the recorder's clock.
            TestEnv.StartRecording(dm.comInfo.serialNum, 10, 0);
            TestEnv.Run(cf.Com_0x32, dm.CreateSendComData_Command0x32(), out errCode);
            // Entry 1 is the only stored recording, the one just stopped. Its start must fall
            // within 5 seconds after the picked time.
            IXDAZOData recording = (IXDAZOData)ReadList(dm, cf)[1];
            Assert.InRange((recording.recStartTimeBlock.tmData - picked).TotalSeconds, 0, 5);

            // Auto sends the PC's time, which also sets the recorder's clock back.
            dm.SetTimeVM.SetTimeKindFlag = SetTimeKindEnum.Auto;
            // The send object is rebuilt after the switch to Auto, because its time fields are
            // filled when the send data is created.
            sd = (Command_Send_0x69)((ArrayList)dm.CreateSendComData_Command0x69())[1];
            DateTime sent = new DateTime(sd.yearData, sd.monData, sd.dayData, sd.hourData, sd.minData, sd.secData);
            Assert.InRange((DateTime.Now - sent).TotalSeconds, 0, 5);
            TestEnv.Run(cf.Com_0x69, new object(), out errCode);
            Assert.Equal(0, errCode);
        }

        /// <summary>
        /// The master on the TC port keeps one recording of its own and joins a synchronized start
        /// and stop, which the slave also stores. Counting the current entry, that gives 3 entries
        /// on the master and 2 on the slave. Com_0xf1 lists the master first and a slave with a
        /// non-zero serial second.
        /// </summary>
        [Fact]
        public void SlaveIsFoundAndItsRecordingsListed()
        {
            CommunicateDataModel dm = ConnectWithRecords(TestEnv.PortTC, 1);
            uint toTime = 0, toTimeMs = 0;
            byte[] table = new byte[Settings.Default.MaxTableByteCount];
            MCR4V_CS.TdMCR4VCom_GetDataHeader(dm.comInfo.serialNum, 0, table);
            MCR4V_CS.TdMCR4VCom_SyncRecStart(dm.comInfo.serialNum, table, Settings.Default.MaxHeaderSize, ref toTime, ref toTimeMs, 3000);
            MCR4V_CS.TdMCR4VCom_SyncRecStop(dm.comInfo.serialNum, 5000);
            ComFunc cf = new ComFunc(dm);
            int errCode;

            ArrayList found = TestEnv.Run(cf.Com_0xf1, dm.CreateSendComData_Command0xf1(), out errCode);
            Assert.Equal(0, errCode);
            CSlaveInfo_Data[] slaves = (CSlaveInfo_Data[])found[0];
            Assert.Equal(dm.comInfo.serialNum, slaves[0].serial);
            Assert.NotEqual(0u, slaves[1].serial);
            // Both units go into the unit combo so Pick can switch between them by position.
            dm.AllCOMBodyListVM.AddComBodyList(new COMBodyListViewModel(0, slaves[0].serial));
            dm.AllCOMBodyListVM.AddComBodyList(new COMBodyListViewModel(1, slaves[1].serial));

            Pick(dm, 1);
            ArrayList list = ReadList(dm, cf);
            Assert.Equal(2, list.Count);
            Assert.Equal(MCR4VKindEnum.TC, ((IXDAZOData)list[1]).bodyKindBlock.dispData);

            // Picking the master again reads the master's own list.
            Pick(dm, 0);
            Assert.Equal(3, ReadList(dm, cf).Count);
        }

        /// <summary>
        /// Writes 50 as a 32-bit integer at byte 12 of the header, then resets with Com_0xc4. The
        /// reset takes the same send data as Com_0x35 and returns a BodyInfoModel; afterwards byte
        /// 12 must hold 1000 again.
        /// </summary>
        [Fact]
        public void ResetRestoresTheDefaults()
        {
            CommunicateDataModel dm = TestEnv.Connect(TestEnv.PortV);
            byte[] table = new byte[Settings.Default.MaxTableByteCount];
            MCR4V_CS.TdMCR4VCom_GetDataHeader(dm.comInfo.serialNum, 0, table);
            BitConverter.GetBytes(50).CopyTo(table, 12);
            MCR4V_CS.TdMCR4VCom_SetSetTable(dm.comInfo.serialNum, table, Settings.Default.MaxHeaderSize, 0);
            int errCode;

            ArrayList result = TestEnv.Run(new ComFunc(dm).Com_0xc4, dm.CreateSendComData_Command0x35(), out errCode);

            Assert.Equal(0, errCode);
            Assert.IsType<BodyInfoModel>(result[0]);
            MCR4V_CS.TdMCR4VCom_GetDataHeader(dm.comInfo.serialNum, 0, table);
            Assert.Equal(1000, BitConverter.ToInt32(table, 12));
        }
    }
}
