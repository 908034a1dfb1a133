/*
 * Runs device commands through the native MCR4V_CS library and converts device header bytes into
 * IXDAZOData objects. Each public Com_ handler has the same shape. setData is an ArrayList whose
 * item 0 is the CommunicateDataModel and whose later items depend on the command. getData is an
 * ArrayList that receives results, and errCode carries the library's return code. The shared
 * _comInfo is taken from the model in the constructor, and InitDLL fills in its port and serial
 * number, so the other handlers rely on InitDLL having found a device. Most handlers retry each
 * library call up to Settings.Default.Recom_Count times with short sleeps. Their result is success
 * only when the final code is 0.
 */
using System;
using System.Runtime.InteropServices;
using IXDAZO.Helper;
using IXDAZO.Model;
using IXDAZO.Properties;
using System.Threading;
using System.Collections.ObjectModel;
using System.Windows;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using System.ComponentModel;
using System.Text;
using IXDAZO.ViewModel;
using IXDAZO.View;
using System.Collections.Generic;
using System.Linq;

namespace IXDAZO.Func
{
    /// <summary>
    /// Each public Com_ method receives the BackgroundWorker that runs it. Com_0x20 and the header
    /// reads that several other handlers share through Imp_Com_0x20 report progress on it. Com_0x21
    /// checks it for cancellation, and the download timer updates progress fields on the model's UI
    /// dispatcher.
    /// </summary>
    class ComFunc
    {
        /// <summary>
        /// Device codes returned by TdMCR4VCom_GetConctDevice. SetKindInfo maps them to a kind, and
        /// Com_0x55_ByteArray_ToBuff uses them to decide whether some header bytes are decoded.
        /// </summary>
        const ushort DEVCODE_4V = 0x0482;
        const ushort DEVCODE_4TC = 0x0496;
        public enum ScaleIDNum { slopeID, offsetID, sigfigID, unitID };

        #region Fields

        /// <summary>
        /// The model passed to the constructor. It is used to read view models and to reach its
        /// header encoder.
        /// </summary>
        CommunicateDataModel _comModel;
        /// <summary>
        /// Connection data taken from mdl.comInfo. comNum is the port and serialNum addresses the
        /// device in every library call. slaveNum selects a linked unit, where 0 means the directly
        /// connected unit.
        /// </summary>
        ComDataInfo _comInfo;

        /// <summary>
        /// The download progress timer and the values it shows. They are set by
        /// InitDownloadDataTimer and read by timer_Download_Tick.
        /// </summary>
        private DispatcherTimer _timer;
        CommunicateDataModel _comDataMdl_DL;
        int _num;

        #endregion

        #region Creator

        /// <summary>
        /// Sets the UI and formatting cultures of the calling thread to English. This affects
        /// resource lookups and number formatting done later on that thread. A null mdl leaves
        /// _comInfo unset, so handlers that read it would fail.
        /// </summary>
        public ComFunc(CommunicateDataModel mdl)
        {
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");
            if (mdl != null)
            {
                _comInfo = mdl.comInfo;
            }
            this._comModel = mdl;
        }

        #endregion

        #region InitDLL

        /// <summary>
        /// Makes at most two passes. If no port is stored (comNum &lt;= 0), it scans the ports and
        /// keeps the first usable one whose device query returns 0. It then queries the device on
        /// comNum again. On success it shows the USB indicator, sets the device kind and stops.
        /// Example: a stored comNum of 3 whose device moved to port 5 fails on pass 0, is reset to
        /// -1, and pass 1 rescans and finds port 5.
        /// </summary>
        public int InitDLL(MCR4VKindEnum mcrKind)
        {
            int retCode = 0;
            int comConnectCount = 0;
            for (int pass = 0; pass < 2; pass++)
            {
                if (_comInfo.comNum <= 0)
                {
                    // One flag per port. Index idx stands for port idx + 1, and a flag of 1 marks
                    // a usable port.
                    byte[] comUseInfo = new byte[Settings.Default.MaxPortCount];
                    comConnectCount = MCR4V_CS.TdMCR4VCom_IsConnect(comUseInfo, Settings.Default.MaxPortCount);
                    if (comConnectCount > 0)
                    {
                        for (int idx = 0; (idx < Settings.Default.MaxPortCount); idx++)
                        {
                            if (comUseInfo[idx] == 1)	//使用できる！
                            {
                                _comInfo.comNum = idx + 1;
                                ushort devcode = 0;
                                // comNum is set before the query. If no usable port answers,
                                // comNum is left at the last usable port that was tried, and the
                                // query after the scan fails again on that port.
                                int iRet = MCR4V_CS.TdMCR4VCom_GetConctDevice((ushort)_comInfo.comNum, ref _comInfo.serialNum, ref devcode);
                                if (iRet == 0)
                                {
                                    Settings.Default.Save();
                                    break;
                                }
                            }
                        }
                    }
                    // When the scan reports no connected port, the method returns -2 at once, even
                    // on the first pass.
                    if (comConnectCount <= 0)
                    {
                        return -2;
                    }
                }
                ushort devcode2 = 0;
                retCode = MCR4V_CS.TdMCR4VCom_GetConctDevice((ushort)_comInfo.comNum, ref _comInfo.serialNum, ref devcode2);
                if (retCode == 0)
                {
                    RecStartStateEnum recState = RecStartStateEnum.Stop;
                    MCR4V_CS.MyIsRecState(_comInfo.serialNum, 0, out recState);
                    _comModel.MainWindowVM.IsConnectUSBFlag = Visibility.Visible;
                    SetKindInfo(devcode2);
                    break;
                }
                // -1 forces the next pass to scan again. After two failed passes, the return value
                // is the last GetConctDevice error.
                _comInfo.comNum = -1;
            }
            return retCode;
        }

        /// <summary>
        /// Device codes other than the two known ones give NoKind. The kind is copied into
        /// Table1CntVM so that the table view matches the model.
        /// </summary>
        private void SetKindInfo(ushort devcode)
        {
            _comModel.KindEnum = MCR4VKindEnum.NoKind;            
            if (devcode == DEVCODE_4V)
            {
                _comModel.KindEnum = MCR4VKindEnum.V;
            }
            else if (devcode == DEVCODE_4TC)
            {
                _comModel.KindEnum = MCR4VKindEnum.TC;
            }
            _comModel.MainWindowVM.Table1CntVM.KindEnum = _comModel.KindEnum;
        }

        #endregion

        #region COM_0x20

        #region Com_0x20

        /// <summary>
        /// Keeps the model and record number so the tick handler can show them. The timer is
        /// created on the model's UIDispatcher, so Tick runs on the UI thread while the worker
        /// thread is blocked in the download call. Each call creates a new timer, and
        /// EndDownloadTimer stops only the newest one.
        /// </summary>
        private void InitDownloadDataTimer(CommunicateDataModel dm, int num)
        {
            _comDataMdl_DL = dm;
            _num = num;
            _comDataMdl_DL.DownloadNumLabel = Resources.DownloadMes;
            // Progress is polled once a second on the window's dispatcher while the blocking
            // download call runs on the worker.
            _timer = new DispatcherTimer(DispatcherPriority.Normal, dm.UIDispatcher);
            _timer.Interval = new TimeSpan(0, 0, 1);
            _timer.Tick += new EventHandler(timer_Download_Tick);
            _timer.Start();
        }

        /// <summary>
        /// Percent is used bytes over total bytes, scaled to 100 and truncated. Example: 300 of
        /// 1200 bytes gives 25. A total of 0 leaves the progress value unchanged, which avoids a
        /// division by zero before the library knows the size.
        /// </summary>
        void timer_Download_Tick(object sender, EventArgs e)
        {

            uint iTotalByte = 0;
            uint iUsedByte = 0;
            MCR4V_CS.TdMCR4VCom_GetDlRcvStatus(_comInfo.serialNum, ref iTotalByte, ref iUsedByte);
            if (iTotalByte != 0)
            {
                _comDataMdl_DL.ProgressData = (int)(iUsedByte / (double)iTotalByte * 100);
            }
            _comDataMdl_DL.DownloadNumStr = Resources.Number + _num.ToString();
        }

        private void EndDownloadTimer()
        {
            // Always shows 100 percent and clears the labels, whether the download finished,
            // failed or was cancelled. A cancel before the first record started has no timer.
            if (_timer == null)
            {
                return;
            }
            _timer.Stop();
            _comDataMdl_DL.ProgressData = 100;
            _comDataMdl_DL.DownloadNumStr = string.Empty;
            _comDataMdl_DL.DownloadNumLabel = string.Empty;
        }
        #endregion

        #region ダミー

        /// <summary>
        /// Does nothing and reports failure. Its signature matches the other handlers, so it fits
        /// wherever a command needs no action.
        /// </summary>
        public bool Dummy(object setData, ref object getData, ref int errCode)
        {
            return false;
        }

        #endregion
        #endregion

        #region 0x20

        #region MultiCom_0x20

        /// <summary>
        /// setData[1] must be a List&lt;Command_Send_0x20&gt;. The headers read by Imp_Com_0x20 are
        /// copied into getData only when every read succeeded. After a failure, headers that were
        /// already read are dropped.
        /// </summary>
        public bool Com_0x20(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool retErr = false;
            CommunicateDataModel comDM = (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
            List<IXDAZOData> ixdazoDataList = new List<IXDAZOData>();
            retErr = Imp_Com_0x20(comDM, (List<Command_Send_0x20>)((System.Collections.ArrayList)setData)[1], ref ixdazoDataList, ref errCode, bw);
            if (retErr)
            {
                foreach (IXDAZOData ixdazoData in ixdazoDataList)
                {
                    ((System.Collections.ArrayList)getData).Add(ixdazoData);
                }
            }
            return retErr;
        }

        /// <summary>
        /// Reads the record count, then headers 0 through allCount (allCount + 1 headers in all).
        /// Each header is decoded into a new IXDAZOData and progress is reported after each one. A
        /// linked unit (slaveNum not 0) is assigned before the reads and released after them. The
        /// loop stops at the first header that still fails after its retries. If the count query
        /// fails, no header is read and the count error is returned in errCode.
        /// </summary>
        private bool Imp_Com_0x20(CommunicateDataModel comDM, List<Command_Send_0x20> sd, ref List<IXDAZOData> tdList, ref int errCode, BackgroundWorker bw)
        {
            bool retErr = false;
            int reCnt;
            byte allCount = 0;
            errCode = MCR4V_CS.MyRetRecDataListCount(_comInfo.serialNum, (uint)_comInfo.slaveNum, out allCount);
            int readEnd = 0;
            if (errCode == 0)
            {
                //親機アサイン
                if (_comInfo.slaveNum != 0)
                {
                    for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
                    {
                        // The assignment is retried up to Recom_Count times, 100 ms apart. The
                        // header reads that follow run even if every attempt failed, and their
                        // results decide the outcome.
                        errCode = MCR4V_CS.TdMCR4VCom_AssignSlave(_comInfo.serialNum, (uint)_comInfo.slaveNum, 0, 300);
                        if (errCode == 0)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                    }
                }
                for (int pass = 0; pass < allCount + 1; pass++)
                {
                    // A new buffer for each header keeps bytes of one record from carrying over
                    // into the next decode.
                    byte[] compData = new byte[Settings.Default.MaxTableByteCount];
                    for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
                    {
                        if (_comInfo.slaveNum == 0)
                        {
                            errCode = MCR4V_CS.TdMCR4VCom_GetDataHeader(_comInfo.serialNum, pass, compData);
                        }
                        else
                        {
                            // A linked unit's header is requested through the master's serial
                            // number, using the slave-specific call.
                            errCode = MCR4V_CS.TdMCR4VCom_GetSlvDataHeader(_comInfo.serialNum, pass, compData, 2000);
                        }
                        if (errCode == 0)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                    }
                    // The result reflects the last header read. A single header that fails after
                    // all retries ends the loop and makes the whole call fail.
                    retErr = errCode == 0;
                    if (!retErr)
                    {
                        break;
                    }
                    IXDAZOData ixdazoData = new IXDAZOData();
                    Com_0x55_ByteArray_ToBuff(compData, ref ixdazoData);
                    tdList.Add(ixdazoData);
                    comDM.DownloadNumLabel = Resources.DownloadMes;
                    // Percent of the allCount + 1 headers read so far. Example: allCount 3 gives 25,
                    // 50, 75 and 100. A result of 0 is raised to 1 so the bar visibly moves.
                    int pNow = (int)((100 * (++readEnd)) / (double)(allCount + 1));
                    if (pNow == 0)
                    {
                        pNow = 1;
                    }
                    bw.ReportProgress(pNow);
                }
                //アンアサイン
                if (_comInfo.slaveNum != 0)
                {
                    // The unit is released after the loop, including when the loop ended early on
                    // a failed header.
                    MCR4V_CS.MyTdMCR4VCom_AssignSlave_Unlock(_comInfo.serialNum, (uint)_comInfo.slaveNum);
                }
            }
            return retErr;
        }

        #endregion

        #region Com_0x20_A

        /// <summary>
        /// Reads header 0 from the directly connected unit and decodes it into the caller's
        /// Command_Send_0x20 object. The object is added to getData whether or not the read
        /// succeeded, so callers must check the return value before using it.
        /// </summary>
        public bool Com_0x20_A(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool retErr = false;
            CommunicateDataModel comDM = (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
            Thread.Sleep(100);
            byte[] compData = new byte[Settings.Default.MaxTableByteCount];
            int reCnt;
            for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
            {
                errCode = MCR4V_CS.TdMCR4VCom_GetDataHeader(_comInfo.serialNum, 0, compData);
                if (errCode == 0)
                {
                    break;
                }
                Thread.Sleep(100);
            }
            retErr = errCode == 0;
            Command_Send_0x20 sdata =
                (Command_Send_0x20)((System.Collections.ArrayList)setData)[1];
            IXDAZOData ixdazoData = sdata.ixdazoData;
            // Decodes into the caller's IXDAZOData, which is the object that is then returned in
            // getData.
            Com_0x55_ByteArray_ToBuff(compData, ref ixdazoData);
            ((System.Collections.ArrayList)getData).Add(sdata.ixdazoData);
            return retErr;
        }

        #endregion

        #region Com_0x20_B

        /// <summary>
        /// Reads header 0 like Com_0x20_A but keeps the caller's recording start time. The raw
        /// start value is saved before decoding and set again afterwards, combined with the UTC
        /// offset and summer-time values from the device header. Example: a caller's start value T
        /// stays T, while its offsets come from the device.
        /// </summary>
        public bool Com_0x20_B(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool retErr = false;
            CommunicateDataModel comDM = (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
            Thread.Sleep(100);
            byte[] compData = new byte[Settings.Default.MaxTableByteCount];
            int reCnt;
            for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
            {
                errCode = MCR4V_CS.TdMCR4VCom_GetDataHeader(_comInfo.serialNum, 0, compData);
                if (errCode == 0)
                {
                    break;
                }
                Thread.Sleep(100);
            }
            retErr = errCode == 0;
            Command_Send_0x20 sdata =
                (Command_Send_0x20)((System.Collections.ArrayList)setData)[1];
            IXDAZOData ixdazoData = sdata.ixdazoData;
            uint bkTime = ixdazoData.recStartTimeBlock.tableData;
            Com_0x55_ByteArray_ToBuff(compData, ref ixdazoData);
            ixdazoData.recStartTimeBlock.SetCnvData(bkTime, ixdazoData.recStartTimeUTCOffset.tableData, ixdazoData.recStartTimeSummerTime.tableData);
            ((System.Collections.ArrayList)getData).Add(sdata.ixdazoData);
            return retErr;
        }

        #endregion
        #endregion

        #region 0x21

        #region Com_0x21

        /// <summary>
        /// Downloads every checked record of every selected unit. It first checks that the device's
        /// record count still matches the last known list. For each record it reads the header,
        /// decodes it, and, when the header reports data bytes, downloads them into a buffer that
        /// is added to sd as a OneBlockData. The first failed record sets the result and error
        /// code. If nothing is checked, the call returns false with the errCode of the count check.
        /// </summary>
        public bool Com_0x21(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess = false;

            if (setData != null &&
                ((System.Collections.ArrayList)setData)[0] != null)
            {
                CommunicateDataModel comDM =
                    (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
                // Marks on the model that a download has started.
                comDM.IsStartCom0x21Flag = true;
                int readEnd = 0;
                bool isAllSucess = true;
                int failErrCode = 0;
                Command_Recv_0x21 sd = new Command_Recv_0x21();

                // If the count check fails, nothing is downloaded, and errCode holds either the
                // library error or ErrCode_DiffSaveList.
                bool isCheckFlag = CheckHWSaveListCount(ref errCode);
                if (isCheckFlag && errCode == 0)
                {
                    for (int prtNum = 0; prtNum < comDM.AllSaveDataListVM.Count; prtNum++)
                    {
                        //Grid上で指定されたボディでない限りスキップする.
                        MyObservableCollection<COMBodyListViewModel> comlist = comDM.AllCOMBodyListVM.ComBodyList;
                        // With no rows in ComBodyList, every save list is used. Otherwise only
                        // lists whose row at the same index is flagged are used. Example: 2 rows,
                        // and prtNum 2 is skipped because no row exists for it.
                        if (comlist.Count == 0 || (prtNum < comlist.Count && comlist[prtNum].IsSaveDataFlag))
                        {
                            // This per-unit comInfo supplies slaveNum and the serial number stored
                            // in the block. The library calls themselves still address the master
                            // through _comInfo.serialNum.
                            ComDataInfo comInfo = comDM.AllSaveDataListVM[prtNum].comInfo;
                            foreach (SaveDataListModel sdlm in comDM.AllSaveDataListVM[prtNum].SaveDataLists)
                            {
                                // Cancelling stops only the record loop of the current unit. The
                                // progress display is finished first.
                                if (bw.CancellationPending)
                                {
                                    EndDownloadTimer();
                                    break;
                                }
                                if (sdlm.ChkFlag == RecCommonFlagEnum.ON)
                                {
                                    byte[] compData = new byte[Settings.Default.MaxTableByteCount];
                                    comDM.DownloadNumStr = Resources.Number + sdlm.SaveDataNumber.ToString();
                                    int reCnt;
                                    // Master reads are retried without a pause. For a linked unit,
                                    // each try waits 500 ms and assigns the unit again before
                                    // reading its header.
                                    for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
                                    {
                                        // A linked unit is reached through the master's serial
                                        // number. It has to be assigned first, and it is released
                                        // after the download, when the record is empty or when its
                                        // header can't be read.
                                        if (comInfo.slaveNum == 0)
                                        {
                                            errCode = MCR4V_CS.TdMCR4VCom_GetDataHeader(_comInfo.serialNum, sdlm.SaveDataNumber, compData);
                                        }
                                        else
                                        {
                                            Thread.Sleep(500);
                                            errCode = MCR4V_CS.TdMCR4VCom_AssignSlave(_comInfo.serialNum, (uint)comInfo.slaveNum, 0, 300);
                                            if (errCode == 0)
                                            {
                                                errCode = MCR4V_CS.TdMCR4VCom_GetSlvDataHeader(_comInfo.serialNum, sdlm.SaveDataNumber, compData, 2000);
                                            }
                                        }
                                        if (errCode == 0)
                                        {
                                            break;
                                        }
                                    }
                                    isSucess = errCode == 0;
                                    if (isSucess)
                                    {
                                        IXDAZOData ixdazoData = new IXDAZOData();
                                        Com_0x55_ByteArray_ToBuff(compData, ref ixdazoData);

                                        // The data length comes from the header's byte-count field
                                        // at offset 760. Zero means the record holds no data.
                                        if (ixdazoData.recvByteCountBlock.tableData > 0)
                                        {
                                            byte[] dlBuff = null;

                                            InitDownloadDataTimer(comDM, sdlm.SaveDataNumber);
                                            isSucess = true;
                                            errCode = 0;

                                            // The buffer is sized exactly to the length reported
                                            // in the header and is filled by the blocking download
                                            // call, while the timer shows its progress.
                                            dlBuff = new byte[ixdazoData.recvByteCountBlock.tableData];
                                            int readLen = 0;
                                            if (comInfo.slaveNum == 0)
                                            {
                                                readLen =
                                                    MCR4V_CS.TdMCR4VCom_DownloadRecData(_comInfo.serialNum, ixdazoData.recvByteCountBlock.tableData, 30,
                                                                                                   dlBuff);
                                            }
                                            else
                                            {
                                                // errCode was reset to 0 just above, so the slave
                                                // download runs. The unit is released right after
                                                // it.
                                                if (errCode == 0)
                                                {
                                                    readLen = MCR4V_CS.TdMCR4VCom_SlvDownloadRecData(_comInfo.serialNum, ixdazoData.recvByteCountBlock.tableData, 30, dlBuff, 2000);
                                                }
                                                //アンアサイン
                                                if (comInfo.slaveNum != 0)
                                                {
                                                    MCR4V_CS.MyTdMCR4VCom_AssignSlave_Unlock(_comInfo.serialNum, (uint)comInfo.slaveNum);
                                                }
                                            }
                                            // A cancellation during the download marks this record
                                            // as failed, but the block is still added to sd below.
                                            if (bw.CancellationPending)
                                            {
                                                isSucess = false;
                                            }
                                            // A negative return is a library error code. It
                                            // replaces errCode so that the caller sees why the
                                            // download failed.
                                            if (readLen < 0)
                                            {
                                                isSucess = false;
                                                errCode = readLen;
                                            }
                                            EndDownloadTimer();
                                            // Runs after the header has been decoded, so only the
                                            // stored copy in header is patched and not
                                            // ixdazoData.
                                            AdjustSetTable(compData);

                                            // header keeps the patched header bytes and data keeps
                                            // the downloaded bytes. sd is one object for the whole
                                            // call, and each selected unit adds that same instance
                                            // to getData, so it collects the blocks of all units.
                                            sd.gDatas.Add(
                                                new Command_Recv_0x21.OneBlockData
                                                {
                                                    serialNum = comInfo.serialNum,
                                                    blockNum = sdlm.SaveDataNumber, //COMIF_0x20で返信されているものとして扱う
                                                    tdData = ixdazoData,
                                                    header = compData,
                                                    data = dlBuff,
                                                    dldate = MyUty.MyDateTimeNow(),
                                                }
                                            );
                                        }
                                        else
                                        {
                                            //0番目に関しては、送信予定があるので、ERRORにする必要がある
                                            if (sdlm.SaveDataNumber == 0)
                                            {
                                                // An empty record 0 is an error only when it is the
                                                // only checked row. Example: rows 0 and 3 checked
                                                // and record 0 empty gives no error for record 0.
                                                // Only row 0 checked gives ErrCode_NoDlData.
                                                if (RetCheckedSaveDataCount(comDM, prtNum) == 1)    //チェックされたものが一個だけ
                                                {
                                                    isSucess = false;
                                                    errCode = Settings.Default.ErrCode_NoDlData;
                                                }
                                            }
                                            else
                                            {
                                                isSucess = false;
                                                errCode = Settings.Default.ErrCode_NoDlData;
                                            }
                                            if (comInfo.slaveNum != 0)
                                            {
                                                //アンアサイン
                                                MCR4V_CS.MyTdMCR4VCom_AssignSlave_Unlock(_comInfo.serialNum, (uint)comInfo.slaveNum);
                                            }
                                        }
                                    }
                                    else if (comInfo.slaveNum != 0)
                                    {
                                        //アンアサイン
                                        MCR4V_CS.MyTdMCR4VCom_AssignSlave_Unlock(_comInfo.serialNum, (uint)comInfo.slaveNum);
                                    }
                                    // The first failed record decides the result and its error code.
                                    if (!isSucess && isAllSucess)
                                    {
                                        isAllSucess = false;
                                        failErrCode = errCode;
                                    }
                                }
                                ++readEnd;
                            }
                            ((System.Collections.ArrayList)getData).Add(sd);
                        }
                    }
                }
                // A later success must not hide an earlier failure, so the first failure's code is
                // restored here.
                if (!isAllSucess)
                {
                    isSucess = false;
                    errCode = failErrCode;
                }
            }
            return isSucess;
        }

        /// <summary>
        /// Counts the rows whose ChkFlag is ON in the list at prtNum. The caller compares the count
        /// with 1.
        /// </summary>
        private int RetCheckedSaveDataCount(CommunicateDataModel comDM, int prtNum)
        {
            int cnt = 0;
            // Counts the checked rows of the list currently being downloaded.
            foreach (SaveDataListModel sdlm in comDM.AllSaveDataListVM[prtNum].SaveDataLists)
            {
                if (sdlm.ChkFlag == RecCommonFlagEnum.ON)
                {
                    cnt++;
                }
            }
            return cnt;
        }

        /// <summary>
        /// Replaces a zero byte with 161 at four offsets that are 40 bytes apart. Offset 64 is
        /// where Com_0x55_ByteArray_ToBuff starts decoding channels, at the body-kind byte. The
        /// array is changed in place, so the caller's header copy carries the change.
        /// </summary>
        private void AdjustSetTable(byte[] buff)
        {
            if (buff[64] == 0)
            {
                buff[64] = 161;
            }
            if (buff[104] == 0)
            {
                buff[104] = 161;
            }
            if (buff[144] == 0)
            {
                buff[144] = 161;
            }
            if (buff[184] == 0)
            {
                buff[184] = 161;
            }
        }

        /// <summary>
        /// The device's current record count must equal LastSaveListCount minus one. A
        /// LastSaveListCount of -1 skips the comparison. Example: last 5 and device 4 passes,
        /// device 3 gives ErrCode_DiffSaveList. If the query itself fails, the method returns false
        /// and errCode holds the library code.
        /// </summary>
        private bool CheckHWSaveListCount(ref int errCode)
        {
            bool isCheckFlag = false;
            byte curCount = 0;
            errCode = MCR4V_CS.MyRetRecDataListCount(_comInfo.serialNum, (uint)_comInfo.slaveNum, out curCount);
            if (errCode == 0)
            {
                if (_comModel.LastSaveListCount != -1 && curCount != (_comModel.LastSaveListCount - 1))
                {
                    errCode = Settings.Default.ErrCode_DiffSaveList;
                    isCheckFlag = false;
                }
                else
                {
                    isCheckFlag = true;
                }
            }
            return isCheckFlag;
        }

        #endregion

        #endregion

        #region 0x31

        /// <summary>
        /// Starts a recording. setData[1] is a Command_Send_0x31 with the settings, and items 2 and
        /// 3 are the warning and scale change flags. The device must be stopped. Header 0 is read
        /// as the base of the outgoing table, the start wait time is computed, the settings are
        /// encoded over that base, and the start command is sent with retries. On success the
        /// settings are also passed to EmulatorModel.SetDummyCom0x31.
        /// </summary>
        public bool Com_0x31(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess;
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
            byte[] compData = new byte[Settings.Default.MaxTableByteCount];
            byte[] sendData = new byte[Settings.Default.MaxHeaderSize];
            IXDAZOData setInfo = ((Command_Send_0x31)((System.Collections.ArrayList)setData)[1]).ixdazoData;
            bool chgFlag_warn = (bool)(((System.Collections.ArrayList)setData)[2]);
            bool chgFlag_scale = (bool)(((System.Collections.ArrayList)setData)[3]);
            RecStartStateEnum recState;
            errCode = MCR4V_CS.MyIsRecState(_comInfo.serialNum, (uint)_comInfo.slaveNum, out recState);
            if (errCode == 0)
            {
                // A device that is not stopped gives ErrCode_StartState, and nothing is sent.
                errCode = recState == RecStartStateEnum.Stop ? 0 : Settings.Default.ErrCode_StartState;
            }
            if (errCode == 0)
            {
                int reCnt;
                for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
                {
                    errCode = MCR4V_CS.TdMCR4VCom_GetDataHeader(_comInfo.serialNum, 0, compData);
                    if (errCode == 0)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
                if (errCode == 0)
                {
                    // Only the first MaxHeaderSize bytes are copied, so this requires
                    // MaxTableByteCount to be at least MaxHeaderSize. Otherwise BlockCopy throws.
                    System.Buffer.BlockCopy(compData, 0, sendData, 0, sendData.Length);
                    // On a rejected start time, CalcRecStartWaitTime has already shown its message
                    // box. The caller then gets ErrCode_NoMes.
                    if (CalcRecStartWaitTime(setInfo, Settings.Default.minStartWaitTime))
                    {
                        if (Com_0x31_Buff_ToByteArray(setInfo, ref sendData, chgFlag_warn, chgFlag_scale))
                        {
                                for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
                                {
                                    errCode = MCR4V_CS.TdMCR4VCom_RecStart(_comInfo.serialNum, sendData, sendData.Length);
                                    // Success or the device's refusal (-15) ends the loop; other
                                    // errors are retried.
                                    if (errCode == 0 || errCode == -15)
                                    {
                                        break;
                                    }
                                    Thread.Sleep(100);
                                }
                        }
                        else
                        {
                            errCode = Settings.Default.ErrCode_NoMes;
                        }
                    }
                    else
                    {
                        errCode = Settings.Default.ErrCode_NoMes;
                    }
                }
            }
            // A -15 that ended the retry loop still counts as failure here, because only 0 is
            // success.
            isSucess = errCode == 0;
            if (isSucess)
            {
                EmulatorModel emulatorModel = new EmulatorModel();
                //floatだけ、つまり、Comだけ実行したので、直接v値とわかる単位をセットする
                setInfo.recEndTriggerBlock_VoltLevelIndex.SetCnvData(RecEndTrigger_VoltLevelIndex_Enum.μV);
                emulatorModel.SetDummyCom0x31(setInfo);
            }
            return isSucess;
        }

        /// <summary>
        /// Synchronised start. It follows the same steps as Com_0x31, but uses
        /// minStartWaitTime_forSync as the minimum wait and the sync start call, which also has a
        /// timeout argument and returns two trigger time values.
        /// </summary>
        public bool Com_0xf2(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess;
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
            byte[] compData = new byte[Settings.Default.MaxTableByteCount];
            byte[] sendData = new byte[Settings.Default.MaxHeaderSize];
            IXDAZOData setInfo = ((Command_Send_0x31)((System.Collections.ArrayList)setData)[1]).ixdazoData;
            bool chgFlag_warn = (bool)(((System.Collections.ArrayList)setData)[2]);
            bool chgFlag_scale = (bool)(((System.Collections.ArrayList)setData)[3]);
            RecStartStateEnum recState;
            errCode = MCR4V_CS.MyIsRecState(_comInfo.serialNum, (uint)_comInfo.slaveNum, out recState);
            if (errCode == 0)
            {
                errCode = recState == RecStartStateEnum.Stop ? 0 : Settings.Default.ErrCode_StartState;
            }
            if (errCode == 0)
            {
                    int reCnt;
                    for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
                    {
                        errCode = MCR4V_CS.TdMCR4VCom_GetDataHeader(_comInfo.serialNum, 0, compData);
                        if (errCode == 0)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                    }
                    if (errCode == 0)
                    {
                        System.Buffer.BlockCopy(compData, 0, sendData, 0, sendData.Length);
                        if (CalcRecStartWaitTime(setInfo, Settings.Default.minStartWaitTime_forSync))
                        {
                            if (Com_0x31_Buff_ToByteArray(setInfo, ref sendData, chgFlag_warn, chgFlag_scale))
                            {
                                uint iTriggerToTime = 0;
                                uint iTriggerToTimeMs = 0;
                                for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
                                {
                                    // The length passed is Settings.Default.MaxHeaderSize, which
                                    // equals sendData.Length.
                                    errCode = MCR4V_CS.TdMCR4VCom_SyncRecStart(_comInfo.serialNum, sendData, Settings.Default.MaxHeaderSize, ref iTriggerToTime, ref iTriggerToTimeMs, 3000);
                                    // As in the plain start, 0 or -15 ends the loop and every
                                    // other error is retried.
                                    if (errCode == 0 || errCode == -15)
                                    {
                                        break;
                                    }
                                    Thread.Sleep(100);
                                }
                            }
                            else
                            {
                                errCode = Settings.Default.ErrCode_NoMes;
                            }
                        }
                        else
                        {
                            errCode = Settings.Default.ErrCode_NoMes;
                        }
                    }
            }
            isSucess = errCode == 0;
            if (isSucess)
            {
                EmulatorModel emulatorModel = new EmulatorModel();
                //floatだけ、つまり、Comだけ実行したので、直接v値とわかる単位をセットする
                setInfo.recEndTriggerBlock_VoltLevelIndex.SetCnvData(RecEndTrigger_VoltLevelIndex_Enum.μV);
                emulatorModel.SetDummyCom0x31(setInfo);
            }
            return isSucess;
        }

        /// <summary>
        /// The encoding of settings into header bytes is done by the model. A false result makes
        /// the caller report ErrCode_NoMes.
        /// </summary>
        bool Com_0x31_Buff_ToByteArray(IXDAZOData setData, ref byte[] getData, bool chgFlag_warn, bool chgFlag_scale)
        {
            return _comModel.Com_0x31_Buff_ToByteArray(setData, ref getData, chgFlag_warn, chgFlag_scale);
        }

        #region ByteArray helper

        /// <summary>
        /// Fills each slot with a new entry and adds the marshalled sizes of ready, no and serial
        /// to size, so size grows by one entry size per slot. With byte-sized no and ready and a
        /// 4-byte serial, an entry is 6 bytes, the step MakeSlaveInfoBuff reads. size is added to,
        /// so callers start it at 0.
        /// </summary>
        private void InitSlaveInfo(CSlaveInfo_Data[] slaveInfo, ref int size)
        {
            for (int count = 0; count < Settings.Default.MaxSlaveConnectCount; count++)
            {
                CSlaveInfo_Data si = new CSlaveInfo_Data();
                size += Marshal.SizeOf(si.ready);
                size += Marshal.SizeOf(si.no);
                size += Marshal.SizeOf(si.serial);
                slaveInfo[count] = si;
            }
        }

        #endregion

        /// <summary>
        /// Syncスタートかどうかを判定する。
        /// </summary>
        private bool IsSyncStart(IXDAZOData setData)
        {
            // Only the exact value 1 counts as a synchronised start.
            if (setData.recVKindBlock_Sync.tableData != 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 計測までの時間を計算する
        /// </summary>
        private bool CalcRecStartWaitTime(IXDAZOData setData, uint minWaitTime)
        {
            // Sets the start fields before the settings are encoded. Manual and Humei are turned
            // into Sokuji. Sokuji waits minWaitTime and stamps the start as the current time plus
            // minWaitTime, with zero offsets. Yoyaku keeps the stored start and stores the
            // remaining wait, but fails when that wait is not greater than minWaitTime or the
            // start is in the past. Any other kind passes unchanged. A failure shows a message
            // box.
            bool isSucess = true;
            //ここにくるのはおかしいのだが。
            if (setData.recStartKindBlock.dispData == RecStartKindEnum.Manual || setData.recStartKindBlock.dispData == RecStartKindEnum.Humei)
            {
                setData.recStartKindBlock.SetCnvData(RecStartKindEnum.Sokuji);
            }
            if (setData.recStartKindBlock.dispData == RecStartKindEnum.Sokuji)
            {
                setData.recStartToTimeBlock.SetCnvData(minWaitTime);
                uint nowSr = MyCommonUty.ChgDateTimeToSR(MyUty.MyDateTimeUtcNow());
                setData.recStartTimeBlock.SetCnvData(nowSr + minWaitTime, 0, 0);
            }
            else if (setData.recStartKindBlock.dispData == RecStartKindEnum.Yoyaku)
            {
                DateTime dtNow = MyUty.MyDateTimeUtcNow();
                TimeZoneInfo tzi = TimeZoneInfo.Local;
                // The stored start is converted with zero offsets and compared with the current
                // UTC time. Both are divided by Settings.Default.DateTime100nano, in 100 ns
                // file-time ticks.
                DateTime dtStart = MyCommonUty.ChgTimeSRToDateTime(setData.recStartTimeBlock.tableData, 0, 0);
                isSucess = false;
                long nowTime = dtNow.ToFileTimeUtc() / (long)Settings.Default.DateTime100nano;
                long startTime = dtStart.ToFileTimeUtc() / (long)Settings.Default.DateTime100nano;
                if (nowTime < startTime)
                {
                    uint startWaitTime = (uint)(startTime - nowTime);
                    if (startWaitTime > minWaitTime)
                    {
                        //ミリ秒が、500ミリ秒以下であれば1秒にしてもギリギリ間に合う。
                        int ms = dtNow.Millisecond;
                        // Past the half second, the code sleeps until just past the next whole
                        // second and subtracts one from the wait. Example: ms 730 steps to 830,
                        // 930 and 1030 with three 100 ms sleeps, then the wait is reduced by 1.
                        if (ms > 500)
                        {
                            while (ms <= 1000)
                            {
                                ms += 100;
                                Thread.Sleep(100);
                            }
                            startWaitTime--;
                        }
                        isSucess = true;
                        // The wait is written straight into tableData, unlike the Sokuji branch,
                        // which goes through SetCnvData.
                        setData.recStartToTimeBlock.tableData = startWaitTime;
                    }
                }
            }
            if (!isSucess)
            {
                // DefaultDesktopOnly lets this box appear even though the method runs on the
                // worker thread.
                MessageBox.Show(Messages.RecStartTime_Failed_Mes, Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);
            }
            return isSucess;
        }

        /// <summary>
        /// Both overloads hand the byte or bytes to the model's AddToHWArray, which writes at pos
        /// in getData.
        /// </summary>
        private void AddToHWArray(byte[] d, ref int pos, ref byte[] getData)
        {
            _comModel.AddToHWArray(d, ref pos, ref getData);
        }

        private void AddToHWArray(byte d, ref int pos, ref byte[] getData)
        {
            _comModel.AddToHWArray(d, ref pos, ref getData);
        }

        /// <summary>
        /// Command 0x20 headers are decoded with the same layout as 0x55 tables.
        /// </summary>
        private void Com_0x20_ByteArray_ToBuff(byte[] setData, ref IXDAZOData getData)
        {
            Com_0x55_ByteArray_ToBuff(setData, ref getData);
        }

        /// <summary>
        /// Decodes a device header at fixed byte offsets, so the buffer must reach past offset 767.
        /// The device code at 718 controls whether bytes 40 and 45 are read. Byte 23 feeds three
        /// separate flag blocks. Offsets 706 and 710 hold the UTC offset and summer-time values
        /// that accompany every time field. Channel decoding starts at 64, and pos is advanced by
        /// each helper, so the scale block follows the channels and the unit block follows the
        /// scale block.
        /// </summary>
        private void Com_0x55_ByteArray_ToBuff(byte[] setData, ref IXDAZOData getData)
        {
            ushort devCode = BitConverter.ToUInt16(setData, 718);

            getData.recStartTimeBlock.SetCnvData(BitConverter.ToUInt32(setData, 0),
                                                 BitConverter.ToInt32(setData, 706),
                                                 BitConverter.ToInt32(setData, 710));
            getData.recStartToTimeBlock.SetCnvData(BitConverter.ToUInt32(setData, 8));
            getData.recIntervalBlock.SetCnvData(BitConverter.ToInt32(setData, 12));
            getData.recAvrIntervalBlock.SetCnvData(BitConverter.ToInt32(setData, 16));
            getData.recStartKindBlock.SetCnvData(setData[20]);
            getData.recModeBlock.SetCnvData(setData[21]);
            getData.recChFlagBlockList.SetChFlagData(setData[22]);
            getData.recVKindBlock_InstOrAvr.SetCnvData(setData[23],
                                                       setData[24]);
            getData.recVKindBlock_Sync.SetCnvData(setData[23]);
            getData.recVKindBlock_MasterOrSlave.SetCnvData(setData[23]);
            getData.recVKindBlock_Avr.SetCnvData(setData[24]);
            getData.recPreheatBlock.SetCnvData(setData[25]);
            getData.recPreheatTimeBlock.SetCnvData(BitConverter.ToUInt16(setData, 26));
            getData.recEndTriggerBlock_Flag.SetCnvData(setData[28]);
            getData.recEndTriggerBlock_Ch.SetCnvData(setData[29]);
            getData.recEndTriggerBlock_Slope.SetCnvData(setData[30]);
            // The end-time unit index is forced to 0 and the raw end time is stored without
            // conversion.
            getData.recEndTriggerBlock_EndToTimeUnitIndex.tableData = 0;
            //EndToTimeはそのまま1/10sとして取り扱う
            getData.recEndTriggerBlock_EndToTime.tableData = BitConverter.ToUInt32(setData, 32);
            //未使用項目だが
            getData.recEndTriggerBlock_VoltLevelIndex.tableData = 0;
            getData.recEndTriggerBlock_VoltLevel.SetCnvData(BitConverter.ToInt32(setData, 36));
            if (devCode == DEVCODE_4V)
            {
                getData.recFreqFilterBlock.SetCnvData(setData[40]);
            }
            getData.recBluetoothSettingsBlock.SetCnvData(setData[41]);
            getData.recAutoKeyLockBlock.SetCnvData(setData[42]);
            getData.recAutoKeyLockToTimeBlock.SetCnvData(setData[43]);
            getData.recKeyLockBlock.SetCnvData(setData[44]);
            if (devCode == DEVCODE_4V)
            {
                getData.startDetailBlock.SetCnvData(setData[45]);
            }

            int pos = 64;
             
            GetChBlock(setData, ref pos, ref getData);

            // Only the first channel's body-kind byte at 64 is tested. With 13 the scale and unit
            // blocks are skipped, and pos is not advanced past them.
            if (setData[64] != 13) //0x0dは13なので、TCの場合はスケールブロックは飛ばす。なので、単位ブロックも飛ばす
            {
                GetScaleBlock(setData, ref pos, ref getData);
                GetUnitBlock(setData, ref pos, ref getData);
            }
            if (setData[64] == 13 && devCode == DEVCODE_4TC) //0x0dは13なので、TCの場合
            {
                // For a TC device, the 256 bytes from offset 224 are copied into AdjustmentInfoTC,
                // which must hold at least 256 bytes.
                Buffer.BlockCopy(setData, 224, getData.AdjustmentInfoTC, 0, 256); 
            }
            //スタート時間
            getData.recStartTimeUTCOffset.tableData = BitConverter.ToInt32(setData, 706);
            getData.recStartTimeSummerTime.tableData = BitConverter.ToInt32(setData, 710);
            //常に表示するパラメータ
            getData.recvByteCountBlock.SetCnvData(BitConverter.ToUInt32(setData, 760));
            getData.recvAllByteCountBlock.SetCnvData(BitConverter.ToUInt32(setData, 764));
        }

        /// <summary>
        /// Each channel occupies a fixed record: body kind 1 byte, range or TC type 1, warning span
        /// 4, lower limit 4, upper limit 4, limit flags 1, scale change flag 1, lower and upper
        /// warning start times 4 each, then MaxChNameLen name bytes. Example for channel 0: kind at
        /// 64, span at 66, flags at 78, name at 88. bodyKindBlock is one shared block that is
        /// overwritten for each channel, so it ends up holding the last channel's kind.
        /// </summary>
        private void GetChBlock(byte[] setData, ref int pos, ref IXDAZOData getData)
        {
            for (int pass = 0; pass < Settings.Default.ChCount; pass++)
            {
                // The range or type byte is stored according to the kind byte just read. An
                // unknown kind stores the same byte in both lists.
                getData.bodyKindBlock.SetCnvData(setData[pos]);

                OneWarnJudgeBlockList warnJudge = getData.warnJudgeBlockList.array[pass];
                OneRecScaleBlockList recScale = getData.recScaleBlockList.array[pass];

                pos += 1;                

                //モードによって違う
                if (getData.bodyKindBlock.dispData == MCR4VKindEnum.V)  //VMode
                {
                    getData.recVRangeBlockList.array[pass].SetCnvData(setData[pos]);
                    pos += 1;
                }
                else if (getData.bodyKindBlock.dispData == MCR4VKindEnum.TC)    //TCMode
                {
                    getData.recTCTypeBlockList.array[pass].SetCnvData(setData[pos]);
                    pos += 1;
                }
                else
                {
                    getData.recVRangeBlockList.array[pass].SetCnvData(setData[pos]);
                    getData.recTCTypeBlockList.array[pass].SetCnvData(setData[pos]); //！！同じデータを２つにセットする！！
                    pos += 1;
                }

                //warnJudge//
                warnJudge.warnJudgeTimeUnitBlock.SetCnvData(Resources.TimeMiliSec);
                warnJudge.recWarnJudgeSpanBlock.tableData = BitConverter.ToUInt32(setData, pos);
                pos += 4;
                warnJudge.recLLimitBlock.SetCnvData(BitConverter.ToInt32(setData, pos));
                pos += 4;
                warnJudge.recULimitBlock.SetCnvData(BitConverter.ToInt32(setData, pos));
                pos += 4;
                warnJudge.recALLLimitFlagBlock.SetCnvData(setData[pos]);
                pos += 1;
                byte llmtFlag = 0, ulmtFlag = 0;
                // The combined flag byte is split into separate lower and upper limit flags.
                ImpSetWarnLmtFlag(warnJudge.recALLLimitFlagBlock.tableData, ref llmtFlag, ref ulmtFlag);
                warnJudge.recLLimitFlagBlock.SetCnvData(llmtFlag);
                warnJudge.recULimitFlagBlock.SetCnvData(ulmtFlag);

                recScale.recScaleChangeFlagBlock.SetCnvData(setData[pos]);
                pos += 1;
                // The warning start times are converted with the same header offsets at 706 and
                // 710 as the recording start.
                warnJudge.recLLimitWarnStartTimeBlock.SetCnvData(BitConverter.ToUInt32(setData, pos),
                                                                 BitConverter.ToInt32(setData, 706),
                                                                 BitConverter.ToInt32(setData, 710));
                pos += 4;
                warnJudge.recULimitWarnStartTimeBlock.SetCnvData(BitConverter.ToUInt32(setData, pos),
                                                                 BitConverter.ToInt32(setData, 706),
                                                                 BitConverter.ToInt32(setData, 710));
                pos += 4;

                //channel ChName(SJIS)
                byte[] chName = new byte[Settings.Default.MaxChNameLen];

                // The name bytes are copied raw, and their text decoding is left to SetCnvData.
                for (int idx = 0; idx < chName.Length; idx++)
                {
                    chName[idx] = setData[pos + idx];
                }
                getData.recChNameBlockList.array[pass].SetCnvData(chName);
                pos += Settings.Default.MaxChNameLen;
            }
        }

        /// <summary>
        /// Bit 0 gives the lower-limit flag and bit 1 the upper-limit flag, each as 0 or 1.
        /// Example: allFlag 2 gives lower 0 and upper 1, and 3 gives both 1.
        /// </summary>
        private void ImpSetWarnLmtFlag(byte allFlag, ref byte llmtFlag, ref byte ulmtFlag)
        {
            llmtFlag = (byte)(((allFlag & (int)Math.Pow(2, 0)) == 0 ? 0 : 1));
            ulmtFlag = (byte)(((allFlag & (int)Math.Pow(2, 1)) == 0 ? 0 : 1));
        }

        /// <summary>
        /// 正規のスケール文字列を解析する。
        /// </summary>
        private void GetScaleBlock(byte[] setData, ref int pos, ref IXDAZOData getData)
        {
            // Copies ScaleHeaderSize times ChCount bytes from pos, splits them into one byte array
            // per channel, decodes each array as Shift_JIS text and splits the text into lines. A
            // channel without lines gets slope "1", offset "0" and an empty unit. Missing later
            // lines leave the earlier values of those fields unchanged. pos moves by
            // ScaleHeaderSize per channel.
            byte[] data = new byte[Settings.Default.ScaleHeaderSize * Settings.Default.ChCount];
            List<byte[]> buff = new List<byte[]>();
            for (int idx = 0; idx < Settings.Default.ScaleHeaderSize * Settings.Default.ChCount; idx++)
            {
                data[idx] = setData[idx + pos];
            }
            // For an all-zero block the splitter returns ChCount empty arrays, so each channel
            // falls to the default values.
            MakeOneChScaleByteBuff(data, buff);
            if (buff.Count > 0)
            {
                //文字列に対して、
                for (int pass = 0; pass < Settings.Default.ChCount; pass++)
                {
                    string sc = "";
                    if (buff.Count > pass)
                    {
                        sc = Encoding.GetEncoding("Shift_JIS").GetString(buff[pass]);
                    }
                    Collection<string> colSi = RetScaleDataFromString(sc);
                    OneRecScaleBlockList recScale = getData.recScaleBlockList.array[pass];
                    if (colSi.Count > 0)
                    {
                        recScale.recScaleSlopeBlock.SetCnvData(colSi[(int)ScaleIDNum.slopeID]);
                        if (colSi.Count > 1)
                        {
                            recScale.recScaleOffsetBlock.SetCnvData(colSi[(int)ScaleIDNum.offsetID]);
                        }
                        if (colSi.Count > 2)
                        {
                            // efNumber is reset to 0 first, so a line that can't be parsed as an
                            // integer leaves 0, not an older value.
                            string svEF = colSi[(int)ScaleIDNum.sigfigID];
                            recScale.efNumber = 0;
                            int efNumber = recScale.efNumber;
                            if (int.TryParse(svEF, out efNumber))
                            {
                                recScale.efNumber = efNumber;
                            }
                        }
                        if (colSi.Count > 3)
                        {
                            UnitItemString si = new UnitItemString();
                            si.UnitItemStr = colSi[(int)ScaleIDNum.unitID];
                            getData.unitItemList.array[pass].unitItemFileBlock.SetCnvData(si);
                        }
                    }
                    else
                    {
                        //スケールが入っていない場合、既定値で初期化する。
                        recScale.recScaleSlopeBlock.SetCnvData("1");
                        recScale.recScaleOffsetBlock.SetCnvData("0");
                        UnitItemString si = new UnitItemString();
                        getData.unitItemList.array[pass].unitItemFileBlock.SetCnvData(si);
                    }

                    pos += Settings.Default.ScaleHeaderSize;
                }
            }
            else
            {
                // Reached only when the splitter produced no entries. pos still skips the whole
                // scale block so the unit block is read from the right offset.
                pos += Settings.Default.ScaleHeaderSize * Settings.Default.ChCount;
            }
        }

        /// <summary>
        /// Closes an entry after every fourth 0x0A byte, so each channel's scale text is four
        /// newline-terminated lines. It stops after ChCount entries, and bytes after the last
        /// complete entry are dropped. Bytes between one entry's fourth newline and the next text,
        /// such as zero padding, become the start of the next entry. An all-zero block gives
        /// ChCount empty entries.
        /// </summary>
        private void MakeOneChScaleByteBuff(byte[] allbuff, List<byte[]> buff)
        {
            List<byte> data = new List<byte>();
            int svSelMicon = 0;
            int svPos = 0;
            if (!IsInitScaleData(allbuff))
            {
                //解析
                for (int pass = 0; pass < allbuff.Length; pass++)
                {
                    data.Add(allbuff[pass]);
                    if (allbuff[pass] == 0x0A)
                    {
                        if (++svSelMicon == 4)
                        {
                            buff.Add(data.ToArray());
                            if (buff.Count == Settings.Default.ChCount)
                            {
                                break;
                            }
                            data = new List<byte>();
                            if (svSelMicon == 4)
                            {
                                svPos = 0;
                            }
                            svSelMicon = 0;
                            continue;
                        }
                    }
                    if (svPos == Settings.Default.ScaleHeaderSize - 1)
                    {
                        svPos = 0;
                    }
                    else
                    {
                        svPos++;
                    }
                }
            }
            else
            {
                for (int pass = 0; pass < Settings.Default.ChCount; pass++)
                {
                    buff.Add(new byte[0]);
                }
            }
        }

        /// <summary>
        /// Returns true only when every byte is zero, and also for an empty array.
        /// </summary>
        private bool IsInitScaleData(byte[] scData)
        {
            bool isInit = true;
            for (int pass = 0; pass < scData.Length; pass++)
            {
                if (scData[pass] != 0x0)
                {
                    return false;
                }
            }
            return isInit;
        }

        /// <summary>
        /// Each channel's unit takes UnitHeaderSize bytes, read in channel order from pos, and is
        /// converted by UnitItem.CreateHWByteArrayToBuff.
        /// </summary>
        private void GetUnitBlock(byte[] setData, ref int pos, ref IXDAZOData getData)
        {
            for (int pass = 0; pass < Settings.Default.ChCount; pass++)
            {
                byte[] data = new byte[Settings.Default.UnitHeaderSize];
                for (int idx = 0; idx < data.Length; idx++)
                {
                    data[idx] = setData[idx + pos];
                }
                getData.unitItemList.array[pass].unitItemLCDBlock.SetCnvData(UnitItem.CreateHWByteArrayToBuff(data));
                pos += Settings.Default.UnitHeaderSize;
            }
        }

        private void ReadScaleSettings(string s)
        {
        }

        /// <summary>
        /// スケール情報の文字列を改行ごとに取りだす。
        /// </summary>
        /// <param name="s"></param>
        private Collection<string> RetScaleDataFromString(string s)
        {
            // Newlines are turned into '<', and the lazy match takes the text before each '<'.
            // Example: "1.5\n0\n2\nmV\n" gives "1.5", "0", "2", "mV". Text after the last newline
            // is not returned, and a '<' in the text also splits a line. Empty lines are dropped,
            // which moves later lines up one position.
            Collection<string> list = new Collection<string>();
            s = Regex.Replace(s, @"\n", "<"); // \nを<に変換
            MatchCollection mc = Regex.Matches(s, @".*?(?=<)");
            foreach (Match m in mc)
            {
                for (int idx = 0; idx < m.Groups.Count; idx++)
                {
                    // The lazy pattern also matches empty text at each '<'. These empty matches
                    // are skipped here.
                    if (m.Groups[idx].Length > 0)
                    {
                        list.Add(m.Groups[idx].Value);
                    }
                }
            }
            return list;
        }

        #endregion

        #region 0x32

        /// <summary>
        /// Stops a running recording. When a port is set, the device must be recording, or the call
        /// fails with ErrCode_DelState. The plain stop is tried first. Any negative result,
        /// including -15, then tries the synchronised stop. If comNum is 0 or less, the state check
        /// is skipped and the errCode passed in decides whether the stop runs.
        /// </summary>
        public bool Com_0x32_A(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess;
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
            RecStartStateEnum recState;
            uint tempSlaveNum;
            if (_comInfo.comNum > 0)
            {
                tempSlaveNum = 0;
                errCode = MCR4V_CS.MyIsRecState(_comInfo.serialNum, tempSlaveNum, out recState);
                if (errCode == 0)
                {
                    errCode = recState == RecStartStateEnum.Start ? 0 : Settings.Default.ErrCode_DelState;
                }
            }
            if (errCode == 0)
            {
                //動作しているものをバラす
                int reCnt;
                for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
                {
                    errCode = MCR4V_CS.TdMCR4VCom_RecStop(_comInfo.serialNum, 5000);  //5秒タイムアウト
                    if (errCode == 0 || errCode == -15)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
                if (errCode < 0)
                {
                    for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
                    {
                        errCode = MCR4V_CS.TdMCR4VCom_SyncRecStop(_comInfo.serialNum, 5000);  //5秒タイムアウト
                        if (errCode == 0 || errCode == -15)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                    }
                }
            }
            isSucess = errCode == 0;
            if (isSucess)
            {
                RecStartStateEnum ssOut;
                tempSlaveNum = 0;
                // After a successful stop, errCode holds the result of this state query, while the
                // return value still reflects the stop. The added object only marks success.
                errCode = MCR4V_CS.MyIsRecState(_comInfo.serialNum, tempSlaveNum, out ssOut);
                ((System.Collections.ArrayList)getData).Add(new object());
            }
            return isSucess;
        }

        /// <summary>
        /// Plain stop with a 5000 argument and retries. Success adds a placeholder object to
        /// getData.
        /// </summary>
        public bool Com_0x32(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess;
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];

            int reCnt;
            for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
            {
                errCode = MCR4V_CS.TdMCR4VCom_RecStop(_comInfo.serialNum, 5000);  //5秒タイムアウト
                if (errCode == 0 || errCode == -15)
                {
                    break;
                }
                Thread.Sleep(100);
            }

            isSucess = errCode == 0;
            if (isSucess)
            {
                ((System.Collections.ArrayList)getData).Add(new object());
            }
            return isSucess;
        }

        /// <summary>
        /// 複数台同期コマンド用
        /// </summary>
        public bool Com_0xf3(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            // Synchronised stop for linked units. It uses the same retry and exit rules as the
            // plain stop and adds a placeholder on success.
            bool isSucess;
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];

            int reCnt;
            for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
            {
                errCode = MCR4V_CS.TdMCR4VCom_SyncRecStop(_comInfo.serialNum, 5000);  //5秒タイムアウト
                if (errCode == 0 || errCode == -15)
                {
                    break;
                }
                Thread.Sleep(100);
            }

            isSucess = errCode == 0;
            if (isSucess)
            {
                ((System.Collections.ArrayList)getData).Add(new object());
            }
            return isSucess;
        }
        #endregion

        #region 0x35

        /// <summary>
        /// Either scans the ports or reads the status of the connected unit, depending on
        /// ComFlagID. In the scan branch the return value stays false, so success shows only as
        /// errCode 0 and a ComportInfoModel in getData.
        /// </summary>
        public bool Com_0x35(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess = false;
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
            Command_Send_0x35 sd =
                (Command_Send_0x35)((System.Collections.ArrayList)setData)[1];
            int svErrCode = Settings.Default.ErrCode_NoPort;

            // ComFlagID CHILD asks for a port scan. Any other value reads the status of the
            // currently connected unit.
            if (comDM.AllBodyInfoVM.ComFlagID == ComBodyInfoView.ComBodyEditTypeEnum.CHILD)
            {
                byte[] comUseInfo = new byte[Settings.Default.MaxPortCount];
                uint[] serialNum = new uint[Settings.Default.MaxPortCount];
                string[] deviceName = new string[Settings.Default.MaxPortCount];
                int comConnectCount = MCR4V_CS.TdMCR4VCom_IsConnect(comUseInfo, Settings.Default.MaxPortCount);
                if (comConnectCount > 0)
                {
                    string strDefBodyName = " " + String.Format(Resources.DefBodyNameFormat, Resources.DefBodyName, Resources.DefBodyNameTC) + " ";
                    comDM.AllBodyInfoVM.AutoSearchResult = string.Format(Messages.Com_AutoSearch, strDefBodyName);
                    errCode = 0;
                    for (int idx = 0; (idx < Settings.Default.MaxPortCount); idx++)
                    {
                        if (comUseInfo[idx] == 1)
                        {
                            int comnum = idx + 1;
                            ushort devcode = 0;
                            // Each usable port is queried. A port whose query fails is cleared in
                            // comUseInfo, so the model lists only ports that answered. Example:
                            // ports 1 and 4 usable, 1 fails and 4 answers, gives comUseInfo[0] = 0
                            // and errCode 0. A port with an unknown device code has a null name.
                            errCode = MCR4V_CS.TdMCR4VCom_GetConctDevice((ushort)comnum, ref serialNum[idx], ref devcode);
                            if (devcode == DEVCODE_4V)
                            {
                                deviceName[idx] = Resources.DefBodyName;
                            }
                            else if (devcode == DEVCODE_4TC)
                            {
                                deviceName[idx] = Resources.DefBodyNameTC;
                            }
                            if (errCode == 0)
                            {
                                svErrCode = errCode;
                            }
                            else
                            {
                                comUseInfo[idx] = 0;
                            }
                        }
                    }
                    ((System.Collections.ArrayList)getData).Add(new ComportInfoModel(comUseInfo, serialNum, deviceName));
                    // svErrCode becomes 0 once any port answers. If none answers, it stays
                    // ErrCode_NoPort.
                    errCode = svErrCode;
                }
                else
                {
                    // A connection count of 0 or less from the library is returned as the error
                    // code.
                    errCode = comConnectCount;
                }
            }
            else
            {
                ushort firmVersion = 0;
                byte batteryLevel = 0;
                byte recState = 0;
                byte recListCount = 0;
                uint recUseMemByteCount = 0;

                // Without a port, no query is made, errCode is left as passed in and the call
                // returns false.
                if (_comInfo.comNum > 0)
                {
                    errCode = MCR4V_CS.TdMCR4VCom_GetDeviceInfo(_comInfo.serialNum, ref firmVersion, ref batteryLevel, ref recState, ref recListCount, ref recUseMemByteCount);
                    if (errCode == 0)
                    {
                        // The used memory byte count is also kept in the library wrapper's
                        // MyMemSpace.
                        MCR4V_CS.MyMemSpace = recUseMemByteCount;
                    }

                    isSucess = errCode == 0;
                    if (isSucess)
                    {
                        BodyInfoModel bim = new BodyInfoModel();
                        bim.serialNumberBlock.SetCnvData(_comInfo.serialNum);
                        bim.firmVersionBlock.SetCnvData(firmVersion);
                        bim.batteryLevelBlock.SetCnvData(batteryLevel);
                        bim.recStateBlock.SetCnvData(recState);
                        bim.recListCountBlock.SetCnvData(recListCount);
                        bim.recUseMemByteCountBlock.SetCnvData(recUseMemByteCount);
                        ((System.Collections.ArrayList)getData).Add(bim);
                    }
                }
            }
            return isSucess;
        }
        #endregion

        #region 0x54

        /// <summary>
        /// Writes settings into the device table. It reads header 0 as the base, encodes
        /// sd.ixdazoData over it with the idle flag in the warning-flag argument and no scale
        /// change, then writes szData bytes at startPos with retries. No recording-state check is
        /// made here.
        /// </summary>
        public bool Com_0x54(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess;
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
            byte[] compData = new byte[Settings.Default.MaxTableByteCount];
            byte[] sendData = new byte[Settings.Default.MaxHeaderSize];
            Command_Send_0x54 sd =
                (Command_Send_0x54)((System.Collections.ArrayList)setData)[1];
            bool chgFlag_idle = (bool)(((System.Collections.ArrayList)setData)[2]);
                int reCnt;
                for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
                {
                    errCode = MCR4V_CS.TdMCR4VCom_GetDataHeader(_comInfo.serialNum, 0, compData);
                    if (errCode == 0)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
                if (errCode == 0)
                {
                    System.Buffer.BlockCopy(compData, 0, sendData, 0, sendData.Length);

                    if (Com_0x31_Buff_ToByteArray(sd.ixdazoData, ref sendData, chgFlag_idle, false))
                    {
                        for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
                        {
                            errCode = MCR4V_CS.TdMCR4VCom_SetSetTable(_comInfo.serialNum, sendData, sd.szData, sd.startPos);
                            if (errCode == 0)
                            {
                                break;
                            }
                            Thread.Sleep(100);
                        }
                    }
                    else
                    {
                        errCode = Settings.Default.ErrCode_NoMes;
                    }
                }
                isSucess = errCode == 0;
            return isSucess;
        }
        #endregion

        #region 0x54_A

        /// <summary>
        /// setData items 1 to ChCount + 1 must be prepared Command_Send_0x54 writes. They are sent
        /// in order, and the first write that fails after its retries ends the call. Example:
        /// ChCount 4 means items 1 to 5 and five writes.
        /// </summary>
        public bool Com_0x54_A(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess = false;
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];

            for (int pass = 0; pass < Settings.Default.ChCount + 1; pass++)
            {
                Command_Send_0x54 sd =
                    (Command_Send_0x54)((System.Collections.ArrayList)setData)[1 + pass];
                int reCnt;
                for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
                {
                    errCode = MCR4V_CS.TdMCR4VCom_SetSetTable(_comInfo.serialNum, sd.writeData, sd.szData, sd.startPos);
                    if (errCode == 0)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
                isSucess = errCode == 0;
                if (!isSucess)
                {
                    break;
                }
            }
            return isSucess;
        }
        #endregion

        #region 0x55

        /// <summary>
        /// CommonCreateSendObject clears the model's CanComFlag before the read, and this method
        /// does not set it back. The whole table is read from offset 0 and decoded into the
        /// caller's object, which is added to getData only on success.
        /// </summary>
        public bool Com_0x55(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess = false;
            Command_Send_0x55 sd = (Command_Send_0x55)CommonCreateSendObject(setData);
            byte[] compData = new byte[Settings.Default.MaxTableByteCount];
            int reCnt;
            for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
            {
                errCode = MCR4V_CS.TdMCR4VCom_GetSetTable(_comInfo.serialNum, compData, Settings.Default.MaxTableByteCount, 0);
                if (errCode == 0)
                {
                    break;
                }
                Thread.Sleep(100);
            }
            isSucess = errCode == 0;
            if (isSucess)
            {
                IXDAZOData ixdazoData = sd.ixdazoData;
                Com_0x55_ByteArray_ToBuff(compData, ref ixdazoData);
                ((System.Collections.ArrayList)getData).Add(sd.ixdazoData);
            }
            return isSucess;
        }
        #endregion

        #region 0x68

        /// <summary>
        /// Deletes the checked records of the list indexed by _comInfo.slaveNum, then reads all
        /// headers again with Imp_Com_0x20 and returns them. Record 0 is not deleted here. If only
        /// record 0 is checked, errCode keeps its incoming value.
        /// </summary>
        public bool Com_0x68(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess = false;
            if (setData != null &&
                ((System.Collections.ArrayList)setData)[0] != null)
            {
                int delCount = 0;
                int lockStateCnt = 0;
                CommunicateDataModel comDM =
                    (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
                MyObservableCollection<SaveDataListModel> li = comDM.AllSaveDataListVM[_comInfo.slaveNum].SaveDataLists;
                foreach (SaveDataListModel data in li)
                {
                    if (data.ChkFlag == RecCommonFlagEnum.ON)
                    {
                        int iTimerRet = 0;
                        lockStateCnt = 0;
                        if (data.SaveDataNumber != 0)
                        {
                            errCode = MCR4V_CS.TdMCR4VCom_DeleteRecData(_comInfo.serialNum, data.SaveDataNumber);
                            // On -14, the device name is polled once a second, up to 3600 tries,
                            // and the first answer counts as a finished delete. If no answer
                            // comes, errCode stays -14 and the loop below stops.
                            if (errCode == -14)
                            {
                                comDM.DownloadNumLabel = Resources.Del_State_Mes;
                                comDM.DownloadNumStr = Resources.Number + data.SaveDataNumber.ToString();
                                while (lockStateCnt++ < 3600)
                                {
                                    Char[] strBuff = new Char[32];
                                    iTimerRet = MCR4V_CS.TdMCR4VCom_GetDeviceName(_comInfo.serialNum, strBuff);
                                    if (iTimerRet == 0)
                                    {
                                        errCode = 0;
                                        break;
                                    }
                                    Thread.Sleep(1000);
                                }
                            }
                            else
                            {
                                // Other delete results get a 200 ms pause before the check that
                                // follows.
                                Thread.Sleep(200);
                            }
                        }
                        if (errCode != 0)
                        {
                            break;
                        }
                    }
                    delCount++;
                }
                isSucess = errCode == 0;
                if (isSucess)
                {
                    List<IXDAZOData> ixdazoDataList = new List<IXDAZOData>();
                    isSucess = Imp_Com_0x20(comDM, (List<Command_Send_0x20>)((System.Collections.ArrayList)setData)[1], ref ixdazoDataList, ref errCode, bw);
                    if (isSucess)
                    {
                        foreach (IXDAZOData ixdazoData in ixdazoDataList)
                        {
                            ((System.Collections.ArrayList)getData).Add(ixdazoData);
                        }
                    }
                }
            }
            return isSucess;
        }

        #endregion

        #region 0x68_A
        /// <summary>
        /// Deletes record number 0 with the same -14 polling as Com_0x68, then reads the headers
        /// again through Imp_Com_0x20. A delete result other than 0 or -14 ends the call without
        /// reading headers.
        /// </summary>
        public bool Com_0x68_A(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            int iTimerRet = 0;
            int lockStateCnt = 0;
            bool isSucess = false;
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];

            errCode = MCR4V_CS.TdMCR4VCom_DeleteRecData(_comInfo.serialNum, 0);
            if (errCode == -14)
            {
                while (lockStateCnt++ < 3600)
                {
                    Char[] strBuff = new Char[32];
                    iTimerRet = MCR4V_CS.TdMCR4VCom_GetDeviceName(_comInfo.serialNum, strBuff);
                    if (iTimerRet == 0)
                    {
                        errCode = 0;
                        break;
                    }
                    Thread.Sleep(1000);
                }
            }
            isSucess = errCode == 0;
            if (isSucess)
            {
                List<IXDAZOData> ixdazoDataList = new List<IXDAZOData>();
                isSucess = Imp_Com_0x20(comDM, (List<Command_Send_0x20>)((System.Collections.ArrayList)setData)[1], ref ixdazoDataList, ref errCode, bw);
                if (isSucess)
                {
                    foreach (IXDAZOData ixdazoData in ixdazoDataList)
                    {
                        ((System.Collections.ArrayList)getData).Add(ixdazoData);
                    }
                }
            }
            return isSucess;
        }
        #endregion

        #region 0x69

        /// <summary>
        /// The command data is built by the model's CreateSendComData_Command0x69, and setData is
        /// not read. CommonCreateSendObject clears CanComFlag on the model in that built data.
        /// </summary>
        public bool Com_0x69(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess;
            Command_Send_0x69 sd =
                (Command_Send_0x69)CommonCreateSendObject(_comModel.CreateSendComData_Command0x69());

            int reCnt;
            for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
            {
                errCode = MCR4V_CS.TdMCR4VCom_SetTime(_comInfo.serialNum, CreateTimeString(sd), sd.diffTimeData, sd.dstTimeData);
                if (errCode == 0)
                {
                    break;
                }
                Thread.Sleep(100);
            }
            isSucess = errCode == 0;
            return isSucess;
        }

        /// <summary>
        /// Each field is zero-padded to a fixed width: four digits for the year and two for each
        /// other field, 16 ASCII characters in all. A value wider than its pad widens the string.
        /// Example: cmsecData 123 gives 17 characters.
        /// </summary>
        private byte[] CreateTimeString(Command_Send_0x69 sd)
        {
            string strTime =
                string.Format("{0:d4}{1:d2}{2:d2}{3:d2}{4:d2}{5:d2}{6:d2}",
                              sd.yearData,
                              sd.monData,
                              sd.dayData,
                              sd.hourData,
                              sd.minData,
                              sd.secData,
                              sd.cmsecData);
            return Encoding.ASCII.GetBytes(strTime);
        }
        #endregion

        #region 0xf1 

        /// <summary>
        /// Queries linked units into a buffer sized by InitSlaveInfo and parses it into slaveInfo.
        /// A positive result counts as success: slaveInfo is added to getData, followed by the
        /// headers read through Imp_Com_0x20 with setData[2]. slaveNum is reset to 0 first, so
        /// those header reads address the directly connected unit.
        /// </summary>
        public bool Com_0xf1(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess;
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];

            int size = 0;
            CSlaveInfo_Data[] slaveInfo = new CSlaveInfo_Data[Settings.Default.MaxSlaveConnectCount];
            InitSlaveInfo(slaveInfo, ref size);
            byte[] byteArray = new byte[size];

            _comInfo.slaveNum = 0;
            int reCnt;
            //SlaveInfoの確認。SlaveCallover命令を飛ばす前に、兄弟機が繋がっているかの確認。
            for (reCnt = 0; reCnt < Settings.Default.Recom_Count; reCnt++)
            {
                // Only a positive result ends the retries. 0 and negative results are retried 100
                // ms apart.
                errCode = MCR4V_CS.TdMCR4VCom_CallOver(_comInfo.serialNum, byteArray, size, 2000);
                if (errCode > 0)
                {
                    break;
                }
                Thread.Sleep(100);
            }

            // The buffer is parsed even after a failed query, so slaveInfo then holds whatever
            // bytes the buffer contains.
            MakeSlaveInfoBuff(byteArray, slaveInfo);
            if (errCode > 0)
            {
                //子機が登録されていることが分かるので、子機が登録されていれば、アサインをかけて記録リストを取得し、
                //親機のリストと合わせることで子機リストを獲得する流れにする。
                isSucess = true;
                errCode = 0;
                ((System.Collections.ArrayList)getData).Add(slaveInfo);
                List<IXDAZOData> ixdazoDataList = new List<IXDAZOData>();
                isSucess = Imp_Com_0x20(comDM, (List<Command_Send_0x20>)((System.Collections.ArrayList)setData)[2], ref ixdazoDataList, ref errCode, bw);
                if (isSucess)
                {
                    foreach (IXDAZOData ixdazoData in ixdazoDataList)
                    {
                        ((System.Collections.ArrayList)getData).Add(ixdazoData);
                    }
                }
            }
            else
            {
                _comInfo.slaveNum = 0;
                isSucess = false;
            }
            return isSucess;
        }
        #endregion

        #region 0xf7 連続して繋げる同期

        /// <summary>
        /// Only reads all headers again through Imp_Com_0x20 with setData[1], and copies them into
        /// getData on success.
        /// </summary>
        public bool Com_0xf7(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess = false;
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
            List<IXDAZOData> ixdazoDataList = new List<IXDAZOData>();
            isSucess = Imp_Com_0x20(comDM, (List<Command_Send_0x20>)((System.Collections.ArrayList)setData)[1], ref ixdazoDataList, ref errCode, bw);
            if (isSucess)
            {
                foreach (IXDAZOData ixdazoData in ixdazoDataList)
                {
                    ((System.Collections.ArrayList)getData).Add(ixdazoData);
                }
            }
            return isSucess;
        }
        #endregion

        #region SlaveのHelper

        /// <summary>
        /// Reads 6-byte entries. Entry i starts at 6 times i, with no at byte 0, ready at byte 1
        /// and serial at bytes 2 to 5. Example: entry 2 uses bytes 12 to 17. The serial is
        /// converted with BitConverter, so it follows the machine's byte order. buff must already
        /// hold entries, as InitSlaveInfo provides.
        /// </summary>
        private void MakeSlaveInfoBuff(byte[] basebuff, CSlaveInfo_Data[] buff)
        {
            int pos = 0;
            for (int pass = 0; pass < Settings.Default.MaxSlaveConnectCount; pass++)
            {
                buff[pass].no = basebuff[pos];
                buff[pass].ready = basebuff[pos + 1];
                byte[] serial = new byte[4];
                Buffer.BlockCopy(basebuff, pos + 2, serial, 0, 4);
                buff[pass].serial = BitConverter.ToUInt32(serial, 0);
                pos += 6;
            }
        }
        #endregion

        #region DummyCreater

        /// <summary>
        /// Returns setData[1] as the command object and clears the model's CanComFlag on the way.
        /// </summary>
        object CommonCreateSendObject(object setData)
        {
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
            comDM.CanComFlag = false;
            return ((System.Collections.ArrayList)setData)[1];
        }
        #endregion

        #region Myコマンド

        #region  ０xc4 リセット

        /// <summary>
        /// Resets the device and reads its status again. The inner loop retries the reset call
        /// without pause. After a successful reset it waits 15 seconds before the status query. A
        /// failed query starts another round of resets, so there are at most Recom_Count rounds.
        /// Success adds a BodyInfoModel to getData. Without a port nothing is sent and the call
        /// returns false.
        /// </summary>
        public bool Com_0xc4(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            bool isSucess = false;
            CommunicateDataModel comDM =
                (CommunicateDataModel)((System.Collections.ArrayList)setData)[0];
            Command_Send_0x35 sd =
                (Command_Send_0x35)((System.Collections.ArrayList)setData)[1];
            int svErrCode = Settings.Default.ErrCode_NoPort;

            ushort firmVersion = 0;
            byte batteryLevel = 0;
            byte recState = 0;
            byte recListCount = 0;
            uint recUseMemByteCount = 0;

            if (_comInfo.comNum > 0)
            {
                for (int recnt = 0; recnt < Settings.Default.Recom_Count; recnt++)
                {
                    for (int re2cnt = 0; re2cnt < Settings.Default.Recom_Count; re2cnt++)
                    {
                        byte resetParam = 1;

                        errCode = MCR4V_CS.TdMCR4VCom_ResetFuctory(_comInfo.serialNum, resetParam);
                        if (errCode == 0)
                        {
                            break;
                        }
                    }
                    if (errCode == 0)
                    {
                        Thread.Sleep(15000);   //デバイスのリセットリブートが処理終了するまでジッと待つ。
                        errCode = MCR4V_CS.TdMCR4VCom_GetDeviceInfo(_comInfo.serialNum, ref firmVersion, ref batteryLevel, ref recState, ref recListCount, ref recUseMemByteCount);
                        if (errCode == 0)
                        {
                            MCR4V_CS.MyMemSpace = recUseMemByteCount;
                        }
                        isSucess = errCode == 0;
                        if (isSucess)
                        {
                            BodyInfoModel bim = new BodyInfoModel();
                            bim.serialNumberBlock.SetCnvData(_comInfo.serialNum);
                            bim.firmVersionBlock.SetCnvData(firmVersion);
                            bim.batteryLevelBlock.SetCnvData(batteryLevel);
                            bim.recStateBlock.SetCnvData(recState);
                            bim.recListCountBlock.SetCnvData(recListCount);
                            bim.recUseMemByteCountBlock.SetCnvData(recUseMemByteCount);
                            ((System.Collections.ArrayList)getData).Add(bim);
                            break;
                        }
                    }
                }
            }
            return isSucess;
        }
        #endregion

        #region dummyCreate 未Packetフィールド　ユーザーコマンド

        /// <summary>
        /// These handlers perform no command and always report failure, leaving errCode and getData
        /// untouched.
        /// </summary>
        public bool Com_0x33(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            return false;
        }

        public bool Com_0x36(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            return false;
        }

        public bool Com_0xc2(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            return false;
        }

        public bool Com_0xd0(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            return false;
        }

        public bool Com_0xf0(object setData, ref object getData, ref int errCode, BackgroundWorker bw)
        {
            return false;
        }

        #endregion

        #endregion
    }
}
