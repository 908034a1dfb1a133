/*
 * Runs one device command at a time on a BackgroundWorker and turns its result into model updates
 * and message boxes. A start method records the command ID, builds the send data through the
 * CommunicateDataModel and starts the worker. On the worker thread, bw_DoWork asks MakeComMethod
 * for the matching ComFunc delegate and runs it through CommonCom. bw_RunWorkerCompleted then
 * calls the ComRes_ handler for the same ID and shows a success, error or cancel message. The
 * fields _comID, _sData, _gData, _errCode and _comResData carry one run from start to completion,
 * so a start method must set them before the worker runs. _comModel.CanComFlag is cleared when a
 * run picks its command and set again when the run completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows;
using System.Collections;
using System.IO;
using IXDAZO.Helper;
using IXDAZO.Model;
using IXDAZO.ViewModel;
using IXDAZO.View;

namespace IXDAZO.Func
{
    /// <summary>
    /// 通信のクラス
    /// </summary>
    class Communicate
    {
        /// <summary>
        /// Error code that makes ShowMessage_Error(uint, int) show nothing when no other branch has
        /// handled it. ComRes_0x35 sets it when the COM port dialog is closed without a choice, so
        /// the user gets no error box after cancelling that dialog.
        /// </summary>
        const int ECODE_NO_MSG = -8000;

        /// <summary>
        /// One worker per instance, reused by every start method. Its handlers are attached only
        /// when SetBackgroundWorker runs.
        /// </summary>
        protected BackgroundWorker _bw;
        /// <summary>
        /// Command ID of the latest start. MakeComMethod reads it on the worker thread, and the
        /// completion handler and the message methods read it afterwards, so it must not change
        /// while a run is in progress.
        /// </summary>
        private uint _comID = 0;
        /// <summary>
        /// Send data built by the start method. A null here makes the start method return false
        /// without running the worker.
        /// </summary>
        private Object _sData = null;
        /// <summary>
        /// Receive buffer passed by ref to the command delegate. It is replaced with a new
        /// ArrayList before each call, so no output from an earlier run remains in it.
        /// </summary>
        private Object _gData = null;
        private CommunicateDataModel _comModel = null;
        /// <summary>
        /// Error code written by the command delegate through ref. It is copied into _comResData,
        /// and ShowMessage_Error reads it directly for the erase command.
        /// </summary>
        private int _errCode = 0;
        /// <summary>
        /// A single result object, reused for every run of this instance and handed to the
        /// completion handler as e.Result. Result handlers may rewrite its errcode to change which
        /// message is shown.
        /// </summary>
        private ComResData _comResData = new ComResData();

        /// <summary>
        /// 通信が成功した場合のメッセージを表示するかどうかのフラグ
        /// </summary>
        private volatile bool IsCommMesgShow = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="commdl"></param>
        public Communicate(CommunicateDataModel commdl)
        {
            // Only the model and the worker are set here. The worker's handlers are not attached
            // until a start method calls SetBackgroundWorker.
            _comModel = commdl;
            _bw = new BackgroundWorker();
        }

        /// <summary>
        /// バックグラウンドワーカーの初期設定
        /// </summary>
        protected void SetBackgroundWorker()
        {
            // bw_DoWork calls ReportProgress and ComStop calls CancelAsync. BackgroundWorker
            // throws InvalidOperationException for either call unless these two flags are on.
            _bw.WorkerReportsProgress = true;
            _bw.WorkerSupportsCancellation = true;
            // Each start calls this again, so the handlers are taken off before they are added.
            _bw.DoWork -= bw_DoWork;
            _bw.ProgressChanged -= bw_ProgressChanged;
            _bw.RunWorkerCompleted -= bw_RunWorkerCompleted;
            // Removing a handler that was never added does nothing, so the removals above are
            // harmless on the first start. Each handler ends up attached exactly once.
            _bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            _bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }

        /// <summary>
        /// 通常コマンド
        /// </summary>
        /// <param name="setData"></param>
        /// <param name="getData"></param>
        /// <param name="errCode"></param>
        /// <param name="comMethod"></param>
        public bool CommonCom(Object setData, ref Object getData, ref int errCode, ComMethod comMethod, BackgroundWorker bw)
        {
            // The delegate fills getData and errCode through ref and also receives the worker. Its
            // bool return becomes ComResData.stat, which the completion handler never reads.
            return comMethod(setData, ref getData, ref errCode, bw);
        }

        /// <summary>
        /// 通信スタート(リクエスト送信)
        /// </summary>
        /// <param name="comID">コマンドID</param>
        public bool ComStart(uint comID)
        {
            // Maps the command ID to a send-data builder on _comModel, then starts the worker.
            // Several IDs share a builder: 0x20_B uses the 0x20_A builder, 0xf2 uses the 0x31
            // builder with false, 0xf3 uses the 0x32 builder, 0xc4 uses the 0x35 builder, and
            // 0x68_A uses the 0x68 builder.
            bool ret = true;
            // The placeholder object matters. IDs with empty branches (0x36, 0x69, 0xc2, 0xd0,
            // 0xf0, 0xf7) and IDs with no branch at all keep this non-null value, so the worker
            // still starts for them. Only a builder that returns null makes the method return
            // false.
            _sData = new Object();
            _comID = comID;
            if (_comID == Properties.Settings.Default.ComID_0x20)	// 最新情報取得
            {
                _sData = _comModel.CreateSendComData_Command0x20_All();
            }
            else if (_comID == Properties.Settings.Default.ComID_0x20_A) // 測定器情報取得
            {
                _sData = _comModel.CreateSendComData_Command0x20_A();
            }
            else if (_comID == Properties.Settings.Default.ComID_0x20_B) // 測定器情報取得（ダウンロード後）
            {
                _sData = _comModel.CreateSendComData_Command0x20_A();
            }
            else if (_comID == Properties.Settings.Default.ComID_0x21) // ダウンロード
            {
                _sData = _comModel.CreateSendComData_DownloadData();
            }
            else if (_comID == Properties.Settings.Default.ComID_0x31) // 記録開始
            {
                _sData = _comModel.CreateSendComData_Command0x31(false);
            }
            else if (_comID == Properties.Settings.Default.ComID_0xf2) // 一括記録開始
            {
                _sData = _comModel.CreateSendComData_Command0x31(false);
            }
            else if (_comID == Properties.Settings.Default.ComID_0x32) // 記録停止
            {
                _sData = _comModel.CreateSendComData_Command0x32();
            }
            else if (_comID == Properties.Settings.Default.ComID_0x32_A) // 消去
            {
                _sData = _comModel.CreateSendComData_Command0x32A();
            }
            else if (_comID == Properties.Settings.Default.ComID_0xf3) // 一括記録終了
            {
                _sData = _comModel.CreateSendComData_Command0x32();
            }
            else if (_comID == Properties.Settings.Default.ComID_0x33) // 親機情報の更新
            {
                _sData = _comModel.CreateSendComData_Command0x33();
            }
            else if (_comID == Properties.Settings.Default.ComID_0x35) // 設定変更
            {
                _sData = _comModel.CreateSendComData_Command0x35();
            }
            else if (_comID == Properties.Settings.Default.ComID_0x36) // 日時監視
            {
            }
            else if (_comID == Properties.Settings.Default.ComID_0x54) // クリアコマンド
            {
                _sData = _comModel.CreateSendComData_Command0x54(false);
            }
            else if (_comID == Properties.Settings.Default.ComID_0x54_A) // リトライ
            {
                _sData = _comModel.CreateSendComData_Command0x54_a();
            }
            else if (_comID == Properties.Settings.Default.ComID_0x55) // ビジー自動判別
            {
                _sData = _comModel.CreateSendComData_Command0x55();
            }
            else if (_comID == Properties.Settings.Default.ComID_0x68) // 保存リスト読込み
            {
                _sData = _comModel.CreateSendComData_Command0x68();
            }
            else if (_comID == Properties.Settings.Default.ComID_0x68_A) // 保存リスト読込み
            {
                _sData = _comModel.CreateSendComData_Command0x68();
            }
            else if (_comID == Properties.Settings.Default.ComID_0x69) // 日時設定
            {
            }
            else if (_comID == Properties.Settings.Default.ComID_0xc2) // 記録設定リード コマンド
            {
            }
            else if (_comID == Properties.Settings.Default.ComID_0xc4) // マニュアル設定 照会
            {
                _sData = _comModel.CreateSendComData_Command0x35();
            }
            else if (_comID == Properties.Settings.Default.ComID_0xd0) // 点検モード時限開始
            {
            }
            else if (_comID == Properties.Settings.Default.ComID_0xf0) // 一括記録設定 照会
            {
            }
            else if (_comID == Properties.Settings.Default.ComID_0xf1) // 子機サーチ
            {
                _sData = _comModel.CreateSendComData_Command0xf1();
            }
            else if (_comID == Properties.Settings.Default.ComID_0xf7) // プロファイル編集:保存データ照会
            {
            }

            // ここから非同期通信処理を行う
            if (_sData != null)
            {
                // The handlers are re-attached before each run, and the worker starts only when it
                // is idle.
                SetBackgroundWorker();
                // When the worker is still busy, no run is started, yet the method still returns
                // true. _comID and _sData already hold the new values at this point.
                if (!_bw.IsBusy)
                {
                    _bw.RunWorkerAsync();
                }
            }
            else
            {
                // False means only that the chosen builder returned null. Nothing was sent and the
                // worker was not started.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 記録開始時自動ダウンロードのON/OFFも一緒に送信する機能を追加
        /// </summary>
        /// <param name="comID"></param>
        /// <param name="chgFlag_warn"></param>
        /// <returns></returns>
        public bool ComStart_RecStart(uint comID, bool chgFlag_warn)
        {
            // Same flow as ComStart, except that the 0x31 builder is always used and receives
            // chgFlag_warn. The given comID is stored as is, and it alone decides which ComFunc
            // method runs and which result handler is called.
            bool ret = true;

            _comID = comID;
            _sData = _comModel.CreateSendComData_Command0x31(chgFlag_warn);
            
            if (_sData != null)
            {
                SetBackgroundWorker();
                if (!_bw.IsBusy)
                {
                    _bw.RunWorkerAsync();
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        public bool ComStart_0x54(uint comID, bool chgFlag_warn)
        {
            // Same flow as ComStart_RecStart, but the 0x54 builder receives chgFlag_warn. Whatever
            // comID the caller passes chooses the delegate and the result handler.
            bool ret = true;

            _comID = comID;
            _sData = _comModel.CreateSendComData_Command0x54(chgFlag_warn);

            if (_sData != null)
            {
                SetBackgroundWorker();
                if (!_bw.IsBusy)
                {
                    _bw.RunWorkerAsync();
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 通信のキャンセル
        /// </summary>
        public void ComStop()
        {
            // CancelAsync only sets CancellationPending and cannot interrupt a device call already
            // running. The driver-side cancel, keyed by the current serial number, is what ends
            // that call. bw_DoWork then sees the pending flag after CommonCom returns, and the
            // completion handler shows the cancel message.
            _bw.CancelAsync();
            MCR4V_CS.TdMCR4VCom_CancelDownload(_comModel.comInfo.serialNum); // 送受スレッド終了
        }

        /// <summary>
        /// 非同期Workerの処理
        /// Workerスレッド内の異なるスレッドで通信処理を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // The loop body runs at most once, because every path inside it returns. If a cancel
            // was requested before the worker got here, the body is skipped. e.Result then stays
            // null and e.Cancel stays false, so the completion handler shows no message and only
            // re-enables communication.
            bool stat = false;
            while ( ! _bw.CancellationPending)
            {
                // コマンドIDによって通信処理を分岐
                ComMethod comMethod = MakeComMethod();
                // MakeComMethod returns null when InitDLL fails or the ID has no delegate.
                // _comResData is then returned without being refilled. On the first run of an
                // instance its resobj is null, so the completion handler shows the general error
                // message.
                if (comMethod == null)
                {
                    e.Result = _comResData;
                    return;
                }

                _gData = new ArrayList();
                // The call blocks this worker thread until the device exchange ends. Its output
                // lands in _gData and _errCode.
                stat = CommonCom(_sData, ref _gData, ref _errCode, comMethod, _bw);
                // Resets the model's progress value to 0 through bw_ProgressChanged once the call
                // has finished.
                _bw.ReportProgress(0);

                // Cancellation is checked after the call, not before it. If ComStop was called
                // during the exchange, any data received is dropped, and e.Cancel makes the
                // completion handler take its cancel path.
                if ( ! _bw.CancellationPending)
                {
                    _comResData.resobj = _gData;
                    _comResData.stat = stat;
                    _comResData.errcode = _errCode;
                    e.Result = _comResData;		// 正常の戻り
                    return;
                }
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// プログレスの処理
        /// Workerスレッド内で処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percentage comes from ReportProgress calls, including the 0 sent by bw_DoWork
            // after each command.
            _comModel.ProgressData = e.ProgressPercentage;
        }

        /// <summary>
        /// 非同期Workerの処理が完了した際に呼ばれる処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Progress and download labels are reset for every outcome, including cancellation,
            // before any message box blocks this handler.
            _comModel.ProgressData = 0;
            _comModel.DownloadNumStr = "";
            _comModel.DownloadNumLabel = "";
            // e.Result is read only when the run was not cancelled. RunWorkerCompletedEventArgs
            // throws when Result is read on a cancelled run.
            if ( ! e.Cancelled)
            {
                // メインの処理
                ComResData retComData = e.Result as ComResData;	// 通信処理結果
                // A result handler runs only when the error code is exactly 0 and data was
                // returned. stat is not consulted. IDs 0x36, 0x55, 0xc2, 0xd0, 0xf0 and 0xf7 have
                // no handler, and 0x33 and 0x69 have empty ones.
                if (retComData != null && retComData.errcode == 0 && retComData.resobj != null)
                {
                    // Both the latest-info and the download command clear the download-in-progress
                    // flag before their own handler runs.
                    if (_comID == Properties.Settings.Default.ComID_0x20 || _comID == Properties.Settings.Default.ComID_0x21)
                    {
                        _comModel.IsStartCom0x21Flag = false;	// 未通信
                    }
                    // 各処理の分岐
                    if (_comID == Properties.Settings.Default.ComID_0x20) // 最新情報取得の結果
                    {
                        ComRes_0x20(retComData);
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0x68) // 保存リスト読込みの結果
                    {
                        ComRes_0x68(retComData);
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0x68_A) // 保存リスト読込みの結果(retry)
                    {
                        ComRes_0x68A(retComData);
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0x21) // ダウンロードの結果
                    {
                        ComRes_0x21(retComData);
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0x31) // 記録開始の結果
                    {
                        ComRes_0x31(retComData);
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0x32 || _comID == Properties.Settings.Default.ComID_0x32_A) // 記録停止・消去の結果
                    {
                        ComRes_0x32(retComData);
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0x33) // 親機情報の更新の結果
                    {
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0x35) // 設定変更の結果
                    {
                        ComRes_0x35(retComData);
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0x54 || _comID == Properties.Settings.Default.ComID_0x54_A) // クリアコマンド
                    {
                        ComRes_0x54(retComData);
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0xf1) // 子機サーチ
                    {
                        ComRes_0xf1(retComData);
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0xf2) // 一括記録開始
                    {
                        ComRes_0xf2(retComData);
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0xf3) // 一括記録終了
                    {
                        ComRes_0xf3(retComData);
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0x20_A || _comID == Properties.Settings.Default.ComID_0x20_B) // 測定器情報取得
                    {
                        ComRes_0x20A_B(retComData);
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0x69) // 日時設定
                    {
                        // 現状特になし
                    }
                    else if (_comID == Properties.Settings.Default.ComID_0xc4) // マニュアル設定 照会
                    {
                        ComRes_0xc4(retComData);
                    }
                }
                // 最終処理
                if (IsCommMesgShow && retComData != null)
                {
                    if (retComData.resobj == null)
                    {
                        ShowMessage_Error();
                    }
                    else if (retComData.errcode < 0)
                    {
                        ShowMessage_Error(_comID, retComData.errcode);
                    }
                    else
                    {
                        ShowMessage_Success(_comID, _comModel);
                    }
                }
            }
            else
            {
                ShowMessage_Cancel(_comID);
            }
            // Re-enables communication on every path. It runs only after any modal message box
            // above has been closed.
            _comModel.CanComFlag = true;
        }

        /// <summary>
        /// 最新情報取得の結果を処理する
        /// </summary>
        /// <param name="data">通信結果</param>
        private void ComRes_0x20(ComResData data)
        {
            // resobj is the list of save-list entries from the device. The serial number comes
            // from the selected unit's entry in ComBodyList when that list has entries. Otherwise
            // the connection's own serial number is used.
            ArrayList retList = (ArrayList)data.resobj;
            ClearSaveList();
            uint serialnum = _comModel.AllCOMBodyListVM.ComBodyList.Count > 0 ? _comModel.AllCOMBodyListVM.ComBodyList[_comModel.comInfo.slaveNum].COMBodyList : _comModel.comInfo.serialNum;
            SetSaveListData(retList, serialnum, _comModel.comInfo.slaveNum);
            // Enabling the latest-info action does not depend on the list being empty. The delete
            // button is enabled only when slave number 0 is selected.
            _comModel.Is0x20EnableFlag = true;
            if (_comModel.comInfo.slaveNum == 0)
            {
                _comModel.IsDelBtnEnableFlag = true;
            }

            // 保存リストが0個だった場合だけメッセージを出す
            if (retList != null && retList.Count == 1 && ((IXDAZOData)retList[0]).recvByteCountBlock.tableData == 0)
            {
                ClearSaveList();
                MessageBox.Show(Properties.Messages.NoSaveDataList, Properties.Messages.MsgTitle,
                            MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
            }
        }

        /// <summary>
        /// 保存リスト読込みの処理
        /// </summary>
        /// <param name="data"></param>
        private void ComRes_0x68(ComResData data)
        {
            ClearSaveList();
            // Unlike ComRes_0x20, the serial number always comes from comInfo, never from the unit
            // list.
            SetSaveListData((ArrayList)data.resobj, _comModel.comInfo.serialNum, _comModel.comInfo.slaveNum);
            _comModel.IsDelBtnEnableFlag = true;

            ArrayList retList = (ArrayList)data.resobj;
            // The same empty-list rule as 0x20, but here no warning is shown. The download and
            // delete buttons are disabled instead.
            if (retList != null && retList.Count == 1 && ((IXDAZOData)retList[0]).recvByteCountBlock.tableData == 0)
            {
                ClearSaveList();
                _comModel.Is0x20EnableFlag = false;
                _comModel.IsDelBtnEnableFlag = false;
            }
        }

        /// <summary>
        /// 保存リスト読込みの処理（リトライ）
        /// </summary>
        /// <param name="d"></param>
        private void ComRes_0x68A(ComResData d)
        {
            // The retry reply's data is ignored. The save list is emptied and both the latest-info
            // and delete actions are disabled.
            ClearSaveList();
            _comModel.Is0x20EnableFlag = false;
            _comModel.IsDelBtnEnableFlag = false;
        }

        /// <summary>
        /// ダウンロードの処理
        /// </summary>
        private void ComRes_0x21(ComResData data)
        {
            // retList[0] is expected to be a Command_Recv_0x21 whose gDatas hold one entry per
            // downloaded block, each written to its own file. Other elements of retList are not
            // read.
            ArrayList retList = (ArrayList)data.resobj;
            ArrayList saveResultList = new ArrayList(); // ファイル保存結果
            uint blockSerialNum = 0;
            int blockNum = 0;
            byte[] blockHeader = null;
            byte[] blockData = null;
            IXDAZOData tdData = null;
            ArrayList fileInfoList = new ArrayList(); // ダウンロードしたファイルの情報
            int idxnum = 1;
            string bkfilename = string.Empty;

            // A missing or empty reply list writes no files, but the download-list window is still
            // created and updated below.
            if (retList != null && retList.Count > 0)
            {
                foreach (Command_Recv_0x21.OneBlockData oneBlockData in ((Command_Recv_0x21)retList[0]).gDatas)
                {
                    blockSerialNum = oneBlockData.serialNum;
                    blockNum = oneBlockData.blockNum;
                    tdData = oneBlockData.tdData;
                    blockHeader = oneBlockData.header;
                    blockData = oneBlockData.data;
                    // 保存ファイル名の作成
                    string savePath = MyCommonUty.GetMyDocumentFolder(Properties.Settings.Default.DefSaveFileFolder);
                    if (Properties.Settings.Default.DefSaveFileFolder.Length == 0)
                    {
                        Properties.Settings.Default.DefSaveFileFolder = savePath;
                        Properties.Settings.Default.Save();
                    }
                    // Base name is the converted serial number, then the download time, then the
                    // kind's extension. Example: two blocks from one unit with the same timestamp
                    // share one base name.
                    string name = MakeSaveFileName(blockNum, oneBlockData.dldate, blockSerialNum, tdData.bodyKindBlock.dispData);
                    string orgname = name;
                    string fileFullPath = savePath + "\\" + name;
                    // 同名ファイルがあったら、名前の後に"_1"などを付ける
                    int idx = 0;
                    // The suffix counter restarts at 1 only when the base name differs from the
                    // previous block's. Example: block A finds X.ext and X_1.ext taken and saves
                    // as X_2.ext, leaving idxnum at 3. Block B with the same base then tries
                    // X_3.ext first.
                    if (bkfilename != orgname)
                    {
                        bkfilename = orgname;
                        idxnum = 1;
                    }
                    // Up to 10000 candidate names are tried. If every one exists, idx reaches
                    // 10000 and the block is skipped with no file and no list entry.
                    while ((idx < 10000) && File.Exists(fileFullPath))
                    {
                        string exts;
                        string pathname = orgname;
                        exts = this.RetFileExt(tdData.bodyKindBlock.dispData);
                        // Removes the extension text so the suffix goes before it. The extension
                        // is put back when the full path is rebuilt.
                        pathname = pathname.Replace(exts, "");
                        pathname = pathname + "_" + idxnum++;
                        fileFullPath = savePath + "\\" + pathname + exts;
                        name = Path.GetFileName(fileFullPath);
                        idx++;
                    }

                    // ファイル保存作成
                    if (idx < 10000)	// ファイル作成できた場合
                    {
                        bool saved = false;
                        // 保存ファイルの作成
                        if (tdData.bodyKindBlock.dispData == MCR4VKindEnum.V)
                        {
                            FileR4V fileR4V = new FileR4V(savePath + "\\" + name);
                            saved = fileR4V.MyCreateFile(blockHeader, blockData);
                        }
                        else if (tdData.bodyKindBlock.dispData == MCR4VKindEnum.TC)
                        {
                            FileR4T fileR4T = new FileR4T(savePath + "\\" + name);
                            saved = fileR4T.MyCreateFile(blockHeader, blockData);
                        }
                        saveResultList.Add(saved);

                        // ダウンロードリストにファイル情報を一時保存
                        // Only a block whose file was written is listed.
                        if (saved)
                        {
                            fileInfoList.Add(new dlFileListModel() { SrNumber = blockSerialNum, FileNumber = blockNum, PathName = savePath, FileName = name, SelectFlag = true });
                        }
                    }
                }
            }

            // ダウンロード結果リストに追加
            _comModel.AllSaveDataListVM.ClearSaveListFlag();
            // One download-list window is reused across downloads. New results are appended, and
            // the after-download choice of the download options acts only when its list is not
            // empty: the window is shown to name the files, the graph viewer opens them, or both.
            if (_comModel.DlFileListWindow == null)
            {
                _comModel.DlFileListWindow = new dlFileListView();
            }
            _comModel.DlFileListWindow.AddDlData(fileInfoList);
            GetDataDetailSettingsEnum afterDl = (GetDataDetailSettingsEnum)Properties.Settings.Default.GetDataSaveFlag;
            // The window is shown only for the two settings that ask the user to name the files.
            // The graph is opened for the two settings that include display.
            bool showList = afterDl == GetDataDetailSettingsEnum.SetDaveFileName || afterDl == GetDataDetailSettingsEnum.SetSaveFileAndDisplayGraph;
            if (_comModel.DlFileListWindow.IsExistDlList())
            {
                if (showList)
                {
                    _comModel.DlFileListWindow.Show();
                }
                if (afterDl == GetDataDetailSettingsEnum.AutoDisplayGraph || afterDl == GetDataDetailSettingsEnum.SetSaveFileAndDisplayGraph)
                {
                    ((HwAlldlFileListViewModel)_comModel.DlFileListWindow.DataContext).OpenGraph.Execute(null);
                }
            }
            // A list that is not shown is not kept for the next download.
            if (!showList)
            {
                _comModel.DlFileListWindow.ClearDlData();
            }
        }

        /// <summary>
        /// 記録開始の処理
        /// </summary>
        /// <param name="data"></param>
        private void ComRes_0x31(ComResData data)
        {
            // Starting a recording empties all save lists and disables the latest-info action. The
            // recording state is kept in a static field of MCR4V_CS.
            ClearSaveListAll();
            _comModel.Is0x20EnableFlag = false;
            MCR4V_CS.MyRecStartState = RecStartStateEnum.Start;	// 記録開始
        }

        /// <summary>
        /// 記録停止・消去 の処理
        /// </summary>
        /// <param name="data"></param>
        private void ComRes_0x32(ComResData data)
        {
            // Stop and erase share this handler. Both empty all save lists and mark recording as
            // stopped.
            ClearSaveListAll();
            _comModel.Is0x20EnableFlag = false;
            MCR4V_CS.MyRecStartState = RecStartStateEnum.Stop;	// 記録停止
        }

        /// <summary>
        /// 設定変更の処理
        /// </summary>
        /// <param name="data"></param>
        private void ComRes_0x35(ComResData data)
        {
            // An empty reply is turned into error -9999, so the completion handler shows the
            // general error instead of a success message.
            ArrayList retList = (ArrayList)data.resobj;
            AllBodyInfoViewModel bodyInfoVM = _comModel.AllBodyInfoVM;
            if (retList.Count <= 0)
            {
                data.errcode = -9999;
                return;
            }

            // 子機情報機器設定の場合は、ポート/シリアル選択メッセージを出力するか判定
            if (bodyInfoVM.ComFlagID == ComBodyInfoView.ComBodyEditTypeEnum.CHILD)	// 子機情報機器設定の場合
            {
                // The ComportInfoModel holds parallel lists indexed by port number minus 1. A
                // portInfoList value of 1 marks a port where a device answered, and the serial and
                // kind lists hold that device's details.
                ComportInfoModel retComportInfoModel = retList[0] as ComportInfoModel;	// 通信可能な測定器情報を取得

                // COMポートリスト設定
                ComportSettingsViewModel compVM = new ComportSettingsViewModel();

                int setport = 0;	// 初期化時に設定されたCOMポートを保持
                string strport = string.Empty;	// COMポートの自動捜査結果(COM1,COM2など)を保持
                int comCount = 0;	// 通信出来たCOMポートの数
                int cnt = 0;	// 選択されたCOMポートのリスト内の位置
                string savekind = string.Empty;	// 測定器の機種名
                bool flgComportWin = false;	// COMポート選択ウィンドウを表示するフラグ
                // The device list is rebuilt from scratch. Rows are added in port order, so row
                // positions match the order in which answering ports are counted below.
                bodyInfoVM.BodyInfoList.Clear();
                for (int i = 0; i < retComportInfoModel.portInfoList.Count; i++)
                {
                    if ((byte)retComportInfoModel.portInfoList[i] == 1)		// 同期とれたのであれば
                    {
                        // setport ends as the highest answering port. Example: answers at indexes
                        // 2 and 4 give rows COM3 and COM5, strport "3,5,", comCount 2 and setport
                        // 5.
                        setport = i + 1;
                        bodyInfoVM.BodyInfoList.Add(new BodyInfoViewModel() { ComNumber = i + 1, SerialNumber = SerialNumberDef.RetCnvData((uint)retComportInfoModel.serialInfoList[i]), BodyType = (String)retComportInfoModel.kindEnumInfoList[i], });	// 測定器がみつかったらリストに表示する
                        compVM.ComportList.Add(String.Format("COM{0:d}", setport));
                        strport += setport + ",";	// 通信出来たCOMポートを保存
                        ++comCount;
                    }
                }

                // COMポート自動捜査で、対象の測定器が2つ以上見つかったらCOMポート選択ウィンドウを出力する
                if (comCount > 1)
                {
                    // COMポート選択ウィンドウを開く
                    ComportSettings comSetWin = new ComportSettings();
                    comSetWin.DataContext = compVM;
                    // With more than one answering port, the user picks one in a modal dialog.
                    // With exactly one, setport is already that port and cnt stays 0.
                    if (comSetWin.ShowDialog() == true)
                    {
                        // cnt counts the answering ports before the chosen one, which is the
                        // chosen row's index in BodyInfoList. Example: rows COM3 and COM5 with
                        // COM5 chosen give cnt 1.
                        cnt = 0;	// COMポート保存用のカウンタ
                        setport = comSetWin.comNum;	// ウィンドウで指定したCOMポート
                        // 機種を保管する
                        for (int i = 0; i < retComportInfoModel.portInfoList.Count; i++)
                        {
                            if ((byte)retComportInfoModel.portInfoList[i] == 1)
                            {
                                if (setport == i + 1)
                                {
                                    break;	// 一致ならbreak
                                }
                                ++cnt;
                            }
                        }
                        flgComportWin = true;
                    }
                    else
                    {
                        // Closing the dialog suppresses the error message through ECODE_NO_MSG and
                        // falls back to the port stored in comInfo, located with the same count.
                        data.errcode = ECODE_NO_MSG;
                        cnt = 0;	// COMポート保存用のカウンタ
                        setport = _comModel.comInfo.comNum;	// 初期化で入れてあるCOMポート番号
                        for (int i = 0; i < retComportInfoModel.portInfoList.Count; i++)
                        {
                            if ((byte)retComportInfoModel.portInfoList[i] == 1)
                            {
                                if (setport == i + 1)
                                {
                                    break;	// 一致ならbreak
                                }
                                ++cnt;
                            }
                        }
                        // A start-up port that did not answer leaves nothing selected.
                        if (cnt == comCount)
                        {
                            setport = 0;
                        }
                        flgComportWin = false;

                    }
                }
                // setport is 0 when no port answered, or when the dialog was closed and the start-up
                // port did not answer. Nothing is selected then.
                if (setport > 0)
                {
                    // Drops the trailing comma, so "3,5," becomes "3,5" for the search-result
                    // text.
                    strport = strport.Remove(strport.Length - 1);	// Comma削除

                    string comstr = string.Format("COM{0:d}", setport);
                    string mes = " " + string.Format(Properties.Resources.DefBodyNameFormat, Properties.Resources.DefBodyName, Properties.Resources.DefBodyNameTC) + " ";
                    bodyInfoVM.AutoSearchResult = string.Format(Properties.Messages.Com_AutoSearch_Result, mes, strport);
                    bodyInfoVM.ComNumStr = comstr;
                    // Marks the chosen row. ValidComNum then holds only the chosen port.
                    bodyInfoVM.BodyInfoList[cnt].SelectComFlag = true;

                    MyObservableCollection<String> comcoll = new MyObservableCollection<String>();
                    comcoll.Add(("COM" + setport));
                    bodyInfoVM.ValidComNum = comcoll;
                    // 測定器の機種をセットする
                    SetMCR4VKindInfo(setport, (String)retComportInfoModel.kindEnumInfoList[setport - 1]);

                    // 工場出荷時設定・お買い上げ時状態確認を実行する
                    if (flgComportWin || comCount == 1)
                    {
                        Communicate com = new Communicate(_comModel);
                        com.IsCommMesgShow = false;
                        com.ComStart(Properties.Settings.Default.ComID_0x20_A);
                    }
                }
            }
            else if (bodyInfoVM.ComFlagID == ComBodyInfoView.ComBodyEditTypeEnum.MAIN
                || bodyInfoVM.ComFlagID == ComBodyInfoView.ComBodyEditTypeEnum.BATCH)		// 親機情報機器設定の場合
            {
                // For main-unit and batch settings, the reply's first element is expected to be a
                // BodyInfoModel, which is written to the settings window.
                BodyInfoModel bodyinfo = retList[0] as BodyInfoModel;	// 通信した測定器情報を読み込んだ、測定器情報モデルを取得
                bodyInfoVM.BodyInfoVM.SetToControl(bodyinfo);	// 測定器情報設定ウィンドウに、測定器情報を書き込む
            }
        }

        /// <summary>
        /// 測定器情報を更新する
        /// </summary>
        /// <param name="comnum">COMポート</param>
        /// <param name="kindenumstr">測定器の機種名</param>
        private void SetMCR4VKindInfo(int comnum, string kindenumstr)
        {
            new Com_Wrapper();
            // The COM port is always stored. The kind is stored only when a name was reported, and
            // ConvertToKindEnum gives NoKind for names it does not know.
            _comModel.comInfo.comNum = comnum;
            if (kindenumstr != null)
            {
                _comModel.comInfo.mcrkind = ConvertToKindEnum(kindenumstr);
                _comModel.KindEnum = _comModel.comInfo.mcrkind;
            }
        }

        /// <summary>
        /// 機種名から、機種の種類を作成する
        /// </summary>
        /// <param name="s">機種名</param>
        /// <returns>機種の種類</returns>
        private MCR4VKindEnum ConvertToKindEnum(string s)
        {
            // Compares against the two configured model names with an exact, case-sensitive
            // Equals. Any other text yields NoKind.
            MCR4VKindEnum ret = MCR4VKindEnum.NoKind;
            if (s.Equals(Properties.Resources.DefBodyName))
            {
                ret = MCR4VKindEnum.V;
            }
            else if (s.Equals(Properties.Resources.DefBodyNameTC))
            {
                ret = MCR4VKindEnum.TC;
            }
            return ret;
        }

        /// <summary>
        /// クリアコマンド の処理
        /// </summary>
        /// <param name="data"></param>
        private void ComRes_0x54(ComResData data)
        {
            // The reply data is not used. Every save list is emptied.
            ClearSaveListAll();
        }

        /// <summary>
        /// 子機サーチの処理
        /// </summary>
        /// <param name="data"></param>
        private void ComRes_0xf1(ComResData data)
        {
            // resobj is expected to hold a CSlaveInfo_Data array at index 0 and the first unit's
            // save-list entries after it.
            AllCOMBodyListViewModel allCOMBodyListVM = _comModel.AllCOMBodyListVM;

            ClearSaveListAll();
            ArrayList retList = (ArrayList)data.resobj;
            if (retList != null && retList.Count > 0)
            {
                // 子機情報をリストに詰める
                int j = 0;
                CSlaveInfo_Data[] kList = (CSlaveInfo_Data[])retList[0];	// 測定器情報
                // Units with serial number 0 are skipped. j counts only the units that are added,
                // so list indexes stay contiguous.
                foreach (CSlaveInfo_Data sData in kList)
                {
                    if (sData.serial != 0)	// シリアル番号が0はダメ
                    {
                        allCOMBodyListVM.AddComBodyList(new COMBodyListViewModel(j++, sData.serial));
                    }
                }

                ArrayList retChildList = new ArrayList();
                // Copies the entries after the unit array. Example: a reply of [units, a, b] gives
                // a save list built from [a, b].
                for (int i = 1; i < retList.Count; i++)
                {
                    retChildList.Add(retList[i]);
                }
                ClearSaveList();
                // The save list is filled as slave 0 with the first array entry's serial number.
                // The unit list selection moves to index 0 and both actions are enabled.
                SetSaveListData(retChildList, kList[0].serial, 0);
                allCOMBodyListVM.SelectCOMBodyListIndex = 0;
                _comModel.Is0x20EnableFlag = true;
                _comModel.IsDelBtnEnableFlag = true;
            }
        }

        /// <summary>
        /// 一括記録開始の処理
        /// </summary>
        /// <param name="data"></param>
        private void ComRes_0xf2(ComResData data)
        {
            // Batch start and stop only clear every save list and set the recording state. Unlike
            // 0x31 and 0x32, the latest-info action is left as it is.
            ClearSaveListAll();
            MCR4V_CS.MyRecStartState = RecStartStateEnum.Start;	// 記録開始
        }

        /// <summary>
        /// 一括記録終了の処理
        /// </summary>
        /// <param name="data"></param>
        private void ComRes_0xf3(ComResData data)
        {
            ClearSaveListAll();
            MCR4V_CS.MyRecStartState = RecStartStateEnum.Stop;	// 記録停止
        }

        /// <summary>
        /// 測定器情報取得(0x20_A,0x20_B)の処理
        /// </summary>
        /// <param name="data"></param>
        private void ComRes_0x20A_B(ComResData data)
        {
            // Serves both the plain and the after-download info request. The instance's message
            // flag is passed to SetToControl. An empty reply becomes error -9999.
            ArrayList retList = (ArrayList)data.resobj;
            if (retList.Count > 0)
            {
                _comModel.MainWindowVM.Table1CntVM.SetToControl(this.IsCommMesgShow);
            }
            else
            {
                data.errcode = -9999;
            }
        }

        /// <summary>
        /// マニュアル設定 照会 の結果を処理する
        /// </summary>
        /// <param name="data">通信結果</param>
        private void ComRes_0xc4(ComResData data)
        {
            // Same use of the reply as the main-unit branch of ComRes_0x35. An empty reply changes
            // nothing and keeps errcode 0.
            ArrayList retList = (ArrayList)data.resobj;
            AllBodyInfoViewModel bodyInfoVM = _comModel.AllBodyInfoVM;
            if (retList.Count > 0)
            {
                BodyInfoModel bodyinfo = retList[0] as BodyInfoModel;	// 通信した測定器情報を読み込んだ、測定器情報モデルを取得
                bodyInfoVM.BodyInfoVM.SetToControl(bodyinfo);	// 測定器情報設定ウィンドウに、測定器情報を書き込む
            }
        }

        #region 通信保存リスト用

        /// <summary>
        /// 保存リストをセットする
        /// </summary>
        /// <param name="retList"></param>
        private void SetSaveListData(ArrayList retList, uint serialnum, int slavenum)
        {
            // The writable flag goes false when the first entry has no data. The same flag is then
            // stored on every row built below.
            bool crtDataExistFlag = true;	// 書き込み可能フラグ

            // データがないのに記録開始しているはダメ
            if (retList != null && retList.Count > 0 && ((IXDAZOData)retList[0]).recvByteCountBlock.tableData == 0)
            {
                crtDataExistFlag = false;
            }

            // 保存リストを降順で並び替え
            for (int i = retList.Count - 1; i >= 0; i--)
            {
                SettingsTableViewModel settingsTableVM = new SettingsTableViewModel((IXDAZOData)retList[i]);
                // By default a row shows the start time from the settings-table column at
                // RecStTimeBuffStrGUIPos.
                string recstime = settingsTableVM.SettingsTable[Properties.Settings.Default.RecStTimeBuffStrGUIPos].ContentStr;
                // Entry 0 is treated as the recording in progress. Its start time is replaced with
                // a recording text, and when it has no data its model-name cell is marked invalid.
                if (i == 0)	// 先頭データが記録中データのはず→記録開始時刻等を調整する
                {
                    recstime = ((IXDAZOData)retList[0]).recvByteCountBlock.tableData == 0 ? Properties.Resources.RecordingNow_NoData : Properties.Resources.RecordingNow;
                    // 記録中かつ測定開始がない場合記録中のデータ無し
                    if (recstime == Properties.Resources.RecordingNow_NoData)
                    {
                        settingsTableVM.SettingsTable[0].ContentStr = Properties.Resources.Invalid_Data_String;	// 機種名は無効データとする
                    }
                }
                // 保存リストデータ保存
                SaveDataListModel saveDataListModel =
                    new SaveDataListModel()
                    {
                        ChkFlag = RecCommonFlagEnum.OFF,	// チェックボックスチェック状態
                        SaveDataNumber = i,		// 先頭データから0,1,2と順番に更新
                        SettingsTableVM = settingsTableVM,	// ブロックデータ(内容は不定)
                        SaveRecStartTime = recstime,		// 記録開始時刻文字列
                        CrtDataExistFlag = crtDataExistFlag	// 書き込み可能フラグ
                    };

                // 保存リスト更新
                var VM = _comModel.AllSaveDataListVM[slavenum];
                VM.comInfo.serialNum = serialnum;
                VM.comInfo.slaveNum = slavenum;
                VM.SaveDataLists.Add(saveDataListModel);
                _comModel.SelectSaveDataListVM.SaveDataLists.Add(saveDataListModel);
            }
            // 全部入力完了後、最後に追加した項目を選択状態にする
            _comModel.SelectSaveDataListVM.SelectedSaveLVWIndex = 0;
            // The stored count includes the recording entry 0.
            _comModel.LastSaveListCount = retList.Count;
        }

        /// <summary>
        /// 保存するファイル名の作成
        /// </summary>
        /// <param name="blockNum"></param>
        /// <param name="tm"></param>
        /// <param name="srNum"></param>
        /// <param name="mcrkind"></param>
        /// <returns></returns>
        private String MakeSaveFileName(int blockNum, DateTime tm, uint srNum, MCR4VKindEnum mcrkind)
        {
            // The "d" standard format uses ShortDatePattern. Overriding it on a new English
            // culture gives the month abbreviation, day, four-digit year and 24-hour time joined
            // by underscores.
            System.Globalization.DateTimeFormatInfo dtInfo = System.Globalization.CultureInfo.CreateSpecificCulture("en").DateTimeFormat;
            dtInfo.ShortDatePattern = "MMM_dd_yyyy_HHmmss";
            String dldate = tm.ToString("d", dtInfo);
            // The extension comes from RetFileExt, so kinds other than V and TC get a name with no
            // extension.
            return SerialNumberDef.RetCnvData(srNum) + "_" + dldate + RetFileExt(mcrkind);
        }

        /// <summary>
        /// 機種の拡張子を決定します。
        /// </summary>
        /// <param name="mcrkind"></param>
        /// <returns></returns>
        private string RetFileExt(MCR4VKindEnum mcrkind)
        {
            // V and TC map to their own resource extensions. Every other kind gets an empty
            // string.
            string ext = string.Empty;
            if (mcrkind == MCR4VKindEnum.V)	// 通常機種拡張子
            {
                ext = Properties.Resources.FileExt;
            }
            else if (mcrkind == MCR4VKindEnum.TC)
            {
                ext = Properties.Resources.FileExtTC;
            }
            return ext;
        }

        #endregion

        /// <summary>
        /// 要求された子機シリアル番号を、測定器情報に保存する
        /// </summary>
        private void SetSerialNum()
        {
            // Runs on the worker thread from MakeComMethod, before the command is chosen. A
            // missing unit list view model leaves slaveNum as it is.
            AllCOMBodyListViewModel allCOMBodyListVM = _comModel.AllCOMBodyListVM;
            if (allCOMBodyListVM == null)
            {
                return;
            }
            int slaveIndex = allCOMBodyListVM.SelectCOMBodyListIndex;
            string slavestr = allCOMBodyListVM.SelectCOMBodyListString;
            // An empty selection leaves slaveNum unchanged. Any selection with text replaces it,
            // index 0 (the master) included.
            if (slavestr != null && slavestr.Length > 0 && slaveIndex >= 0)
            {
                _comModel.comInfo.slaveNum = slaveIndex; // 子機番号を保存する
            }
        }

        /// <summary>
        /// 保存リストのクリア
        /// </summary>
        private void ClearSaveList()
        {
            // Both clear methods delegate to the model. They are called after list replies and in
            // error paths, before lists are rebuilt.
            _comModel.ClearSaveList();
        }
        /// <summary>
        /// 保存リストのクリア(全データ)
        /// </summary>
        private void ClearSaveListAll()
        {
            _comModel.ClearSaveListAll();
        }

        /// <summary>
        /// 通信種別に対応する通信を行う
        /// </summary>
        /// <returns></returns>
        private ComMethod MakeComMethod()
        {
            // A new ComFunc bound to the model is made for every run. CanComFlag is cleared before
            // InitDLL, so communication stays disabled even when InitDLL fails, until the
            // completion handler sets it again.
            ComFunc comFunc = new ComFunc(_comModel);
            ComMethod comMethod = null;
            _comModel.CanComFlag = false;
            int errCode = comFunc.InitDLL(MCR4VKindEnum.NoKind);

            // 通常機種の場合
            if (errCode == 0)
            {
                SetSerialNum();
                if (_comID == Properties.Settings.Default.ComID_0x20) // 最新情報取得
                {
                    comMethod = comFunc.Com_0x20;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x20_A) // 測定器情報取得
                {
                    comMethod = comFunc.Com_0x20_A;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x20_B) // 測定器情報取得（ダウンロード後）
                {
                    comMethod = comFunc.Com_0x20_B;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x21) // ダウンロード
                {
                    comMethod = comFunc.Com_0x21;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x31) // 記録開始
                {
                    comMethod = comFunc.Com_0x31;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x32) // 記録停止
                {
                    comMethod = comFunc.Com_0x32;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x32_A) // 消去
                {
                    comMethod = comFunc.Com_0x32_A;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x33) // 親機情報の更新
                {
                    comMethod = comFunc.Com_0x33;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x35) // 設定変更
                {
                    comMethod = comFunc.Com_0x35;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x36) // 日時監視
                {
                    comMethod = comFunc.Com_0x36;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x54) // クリアコマンド
                {
                    comMethod = comFunc.Com_0x54;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x54_A) // リトライ
                {
                    comMethod = comFunc.Com_0x54_A;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x55) // ビジー自動判別
                {
                    comMethod = comFunc.Com_0x55;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x68) // 保存リスト読込み
                {
                    comMethod = comFunc.Com_0x68;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x68_A) // 保存リスト読込み
                {
                    comMethod = comFunc.Com_0x68_A;
                }
                else if (_comID == Properties.Settings.Default.ComID_0x69) // 日時設定
                {
                    comMethod = comFunc.Com_0x69;
                }
                else if (_comID == Properties.Settings.Default.ComID_0xc2) // 記録設定リード コマンド
                {
                    comMethod = comFunc.Com_0xc2;
                }
                else if (_comID == Properties.Settings.Default.ComID_0xc4) // マニュアル設定 照会
                {
                    comMethod = comFunc.Com_0xc4;
                }
                else if (_comID == Properties.Settings.Default.ComID_0xd0) // 点検モード時限開始
                {
                    comMethod = comFunc.Com_0xd0;
                }
                else if (_comID == Properties.Settings.Default.ComID_0xf0) // 一括記録設定
                {
                    comMethod = comFunc.Com_0xf0;
                }
                else if (_comID == Properties.Settings.Default.ComID_0xf1) // 子機サーチ
                {
                    comMethod = comFunc.Com_0xf1;
                }
                else if (_comID == Properties.Settings.Default.ComID_0xf2) // 一括記録開始
                {
                    comMethod = comFunc.Com_0xf2;
                }
                else if (_comID == Properties.Settings.Default.ComID_0xf3) // 一括記録終了
                {
                    comMethod = comFunc.Com_0xf3;
                }
                else if (_comID == Properties.Settings.Default.ComID_0xf7) // プロファイル編集:保存データ照会
                {
                    comMethod = comFunc.Com_0xf7;
                }
            }
            // IDs without a branch also return null. This list includes 0x36, 0x69, 0xc2, 0xd0,
            // 0xf0 and 0xf7, which ComStart lets through with placeholder send data.
            return comMethod;
        }

        /// <summary>
        /// エラーコードをセットする
        /// </summary>
        /// <param name="err">エラーコード</param>
        private void SetErrorCode(int err)
        {
        }

        /// <summary>
        /// 「通信に成功しました。」のメッセージを画面に表示する
        /// </summary>
        private void ShowMessage_Success()
        {
            // The general success text, used when no command-specific success message applies.
            MessageBox.Show(Properties.Messages.End_Com_Mes, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
        }
        /// <summary>
        /// 「通信に成功しました。」のメッセージを画面に表示する
        /// </summary>
        /// <param name="comID">通信種別</param>
        /// <param name="comModel">通信データモデル</param>
        private void ShowMessage_Success(uint comID, CommunicateDataModel comModel)
        {
            // Branches on the _comID field; the only call passes the same value. 0x35 for a child
            // unit reports the chosen COM port. 0x35 for batch, 0x20, 0x20_B and 0x21 show
            // nothing, 0x21 because the download-list window reports its result. Any other ID gets
            // the general text.
            bool flag = true;	// trueだと場合分けしたあと、flagに応じて最後に出力される

            if (_comID == Properties.Settings.Default.ComID_0x35
                && _comModel.AllBodyInfoVM.ComFlagID == ComBodyInfoView.ComBodyEditTypeEnum.CHILD)	// 設定変更（かつ子機情報設定の場合）
            {
                ShowMessage_Success(String.Format(Properties.Messages.Com_ManSet, comModel.AllBodyInfoVM.ComNumStr));
                flag = false;
            }
            else if (_comID == Properties.Settings.Default.ComID_0x35
                && _comModel.AllBodyInfoVM.ComFlagID == ComBodyInfoView.ComBodyEditTypeEnum.BATCH)	// 一括記録設定(×記録設定)かつ子機情報設定の場合
            {
                flag = false;
            }
            else if (_comID == Properties.Settings.Default.ComID_0x20)	// 最新情報取得
            {
                return;	// ここはメッセージ表示不要
            }
            else if (_comID == Properties.Settings.Default.ComID_0x20_B)	// 測定器情報取得
            {
                flag = false;
            }
            else if (_comID == Properties.Settings.Default.ComID_0x21)	// ダウンロード
            {
                return;
            }
            if (flag == true)
            {
                ShowMessage_Success();
            }
        }
        private void ShowMessage_Success(String mes)
        {
            MessageBox.Show(mes, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
        }

        /// <summary>
        /// 通信のキャンセルメッセージを画面に出力する
        /// </summary>
        /// <param name="errCode">エラーコード</param>
        private void ShowMessage_Cancel(uint errCode)
        {
            // 通信の種別により、メッセージを変更する
            string str = Properties.Messages.CancelMes;	// 通常のキャンセルメッセージ
            // The parameter is a command ID, not an error code. Only a cancelled download gets its
            // own text.
            if (errCode == Properties.Settings.Default.ComID_0x21)	// ダウンロード中のキャンセル
            {
                str = Properties.Messages.Cancel_Com_Mes;
            }
            ShowMessage_Cancel(str);
        }
        private void ShowMessage_Cancel(string mes)
        {
            // Cancel messages use the result title rather than the general message title.
            MessageBox.Show(mes, Properties.Messages.End_Result, MessageBoxButton.OK,
                        MessageBoxImage.Warning, MessageBoxResult.OK);
        }

        /// <summary>
        /// 通信のエラーメッセージを画面に出力する
        /// </summary>
        /// <param name="err">エラーコード</param>
        private void ShowMessage_Error(string err)
        {
            // Warning box with the given text and the general title. Each command-specific error
            // message goes through here.
            MessageBox.Show(err, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
        }
        private void ShowMessage_Error(int err)
        {
            MessageBox.Show(Properties.Messages.End_Com_ErrMes, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
        }
        private void ShowMessage_Error(uint comID, int err)
        {
            // Error -2 skips every command branch, hides the USB indicator and reports that the
            // COM port could not be opened. Otherwise a branch that shows its own message sets
            // flag false, and the code at the end handles the rest. comID and _comID hold the same
            // value here.
            bool flag = true;	// trueの場合、一番最後のエラーコードに応じたメッセージを出力する(COPEN_ERROR)
            if (err != -2)
            {
                if (_comID == Properties.Settings.Default.ComID_0x20)  // 最新情報取得
                {
                    // A latest-info error is reported specially only when a slave other than 0 is
                    // selected. With slave 0 it falls to the general handling at the end.
                    if (_comModel.comInfo.slaveNum > 0)
                    {
                        ShowMessage_Error(Properties.Messages.Slave_StayStart_Error_Mes);
                        flag = false;
                    }
                }
                else if (_comID == Properties.Settings.Default.ComID_0x20_B)  // 測定器情報取得
                {
                    flag = false;
                    ShowMessage_Error(Properties.Messages.Failed_InitSetTable);
                }
                else if (_comID == Properties.Settings.Default.ComID_0x21)  // ダウンロード
                {
                    // 現在リストが無い
                    if (err == Properties.Settings.Default.ErrCode_NoDlData)
                    {
                        ShowMessage_Error(Properties.Messages.NoDlData_Mes);
                        flag = false;
                    }
                    // 比較変更時のみ
                    else if (err == Properties.Settings.Default.ErrCode_DiffSaveList)
                    {
                        ShowMessage_Error(Properties.Messages.Diffrent_SaveList);
                        flag = false;
                    }
                }
                else if (_comID == Properties.Settings.Default.ComID_0x31
                    || _comID == Properties.Settings.Default.ComID_0xf2) // 記録開始、一括記録開始
                {
                    // For record start and batch start, -15 gets a two-part warning and
                    // ErrCode_NoMes stays silent. Any other code except ErrCode_StartState clears
                    // the save list and goes on to the general handling.
                    if (err == -15)	// 記録開始警告
                    {
                        string mes = Properties.Messages.RecStart_Error_Mes;
                        mes += "\n\n";
                        mes += Properties.Messages.RecStart_Error_Mes2;
                        ShowMessage_Error(mes);
                        flag = false;
                    }
                    else if (err == Properties.Settings.Default.ErrCode_NoMes)	// メッセージ未設定
                    {
                        flag = false;
                    }
                    else if (err == Properties.Settings.Default.ErrCode_StartState)	// 記録開始中にボタンを押された場合
                    {
                        flag = false;
                        ShowMessage_Error(Properties.Messages.StayRecStart_Error_Mes);
                    }
                    else
                    {
                        ClearSaveList();
                    }
                }
                else if (_comID == Properties.Settings.Default.ComID_0x32_A)  // 消去
                {
                    // Erase and stop keep the save list when the device answered -15. The erase
                    // check against ErrCode_DelState reads the _errCode field the worker stored.
                    if(err != -15)	// 記録開始警告
                    {
                        ClearSaveList();
                    }
                    if (_errCode == Properties.Settings.Default.ErrCode_DelState)
                    {
                        ShowMessage_Error(Properties.Messages.StayDel_Error_Mes);
                        flag = false;
                    }
                }
                else if (_comID == Properties.Settings.Default.ComID_0x32) // 記録停止
                {
                    if (err != -15)	// 記録開始警告
                    {
                        ClearSaveList();
                    }
                }
                else if ((_comID == Properties.Settings.Default.ComID_0x68
                    || _comID == Properties.Settings.Default.ComID_0x68_A)) // 保存リスト読込み
                {
                    // Both save-list reads report failure with the delete-failure text.
                    flag = false;
                    ShowMessage_Error(Properties.Messages.DelFailed_Mes);
                }
                else if (_comID == Properties.Settings.Default.ComID_0x69)  // 日時設定
                {
                    flag = false;
                    ShowMessage_Error(Properties.Messages.SetTime_Error_Mes);
                }
                else if (comID == Properties.Settings.Default.ComID_0xf1)  // 子機サーチ
                {
                    // A failed unit search empties every save list before its message is shown.
                    ClearSaveListAll();
                    ShowMessage_Error(Properties.Messages.SearchSlave_Failed);
                    flag = false;
                }
                else if (comID == Properties.Settings.Default.ComID_0xf3)  // 一括記録終了
                {
                    if (err != -15)	// 記録開始警告
                    {
                        ClearSaveListAll();
                    }
                }
                else if (comID == Properties.Settings.Default.ComID_0x54
                    || comID == Properties.Settings.Default.ComID_0x54_A)  // クリアコマンド
                {
                    // The clear commands always empty every save list. Only -15 gets its own
                    // refusal text.
                    ClearSaveListAll();
                    if (err == -15)
                    {
                        flag = false;
                        ShowMessage_Error(Properties.Messages.StayRecStart_Refuse_Mes);
                    }
                }


                if (flag == true)
                {
                    // Codes -15 and -8 show the NACK text. ECODE_NO_MSG shows nothing. Any other
                    // code hides the USB indicator and shows the general error. Example: 0x31 with
                    // -8 clears the save list in its branch, then shows the NACK text here.
                    if (err == -15
                        || err == -8)
                    {
                        MessageBox.Show(Properties.Messages.ComNACK, Properties.Messages.MsgTitle,
                                   MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                    }
                    else if (err == ECODE_NO_MSG)
                    {
                        // 何もしない
                    }
                    else
                    {
                        _comModel.MainWindowVM.IsConnectUSBFlag = Visibility.Hidden;
                        ShowMessage_Error();
                    }
                }
            }
            else
            {
                _comModel.MainWindowVM.IsConnectUSBFlag = Visibility.Hidden;
                MessageBox.Show(Properties.Messages.COMOPEN_ERROR, Properties.Messages.MsgTitle,
                    MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
            }
        }

        /// <summary>
        /// 「通信にエラーが発生しました。」のメッセージを画面に表示する
        /// </summary>
        private void ShowMessage_Error()
        {
            // Also used when a run returned no data at all.
            MessageBox.Show(Properties.Messages.End_Com_ErrMes, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
        }

        /// <summary>
        /// Carries one run's outcome from bw_DoWork to bw_RunWorkerCompleted. resobj holds the
        /// delegate's output, errcode decides the handler and the message, and stat is stored but
        /// not read.
        /// </summary>
        private class ComResData
        {
            public object resobj;
            public bool stat;
            public int errcode;
        }
    }
}
