/*
 * Runs the main WPF window: it forces English culture, creates MainWindowViewModel as the
 * DataContext, wires view-model and single-instance events, optionally builds a tray icon, and
 * sets fixed control sizes. Once the window handle exists, WndProc is hooked so that USB arrival
 * and removal broadcasts re-detect the device through Com_Wrapper and MyShowWindow. MyShowWindow
 * initializes the DLL, reloads the table data and refreshes the connection display through
 * SetConnectFlag. A one-second DispatcherTimer also calls SetConnectFlag. Key and text input on
 * the LCD unit sub-tab are written into the selected channel's LCD table, and closing saves the
 * download-list layout.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using IXDAZO.Func;
using IXDAZO.Model;
using IXDAZO.Helper;
using System.Net.NetworkInformation;
using System.IO;
using System.Runtime.InteropServices;
using IXDAZO.Properties;
using System.Windows.Documents.Serialization;
using IXDAZO.ViewModel;
using System.Windows.Markup;
using System.Windows.Input;
using System.Windows.Interop;
using System.ComponentModel;
using System.Threading;
using System.Management;
using IXDAZO.MyDebug;
using SingleInstanceApp = IXDAZO.Helper.SingleInstanceApp;

namespace IXDAZO
{
    public partial class MainWindow : Window
    {
        // 外部関数
        [DllImport("user32.dll")]
        private extern static IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        /// <summary>
        /// Used by SetCloseBtnEnable together with the handle from GetSystemMenu to grey out or
        /// re-enable the Close item of the window's system menu.
        /// </summary>
        [DllImport("user32.dll")]
        private extern static bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        #region 定義

        /// <summary>
        /// WndProc tests these: WM_DEVICECHANGE carries the device event (DBT_DEVICEARRIVAL or
        /// DBT_DEVICEREMOVECOMPLETE) in wParam.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;    //EXE機器変更
        private const int WM_CLOSE = 0x10;
        /// <summary>
        /// Compared with the wParam of WM_CLOSE in WndProc; on a match, AutoStart is switched off.
        /// </summary>
        private const int MY_END = 65281;
        private const int DBT_DEVICEARRIVAL = 0x8000;        //EXEデバイス装着
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004; //EXEデバイス取り外し
        /// <summary>
        /// Flags for EnableMenuItem. MF_BYCOMMAND is zero, so the SC_CLOSE passed in
        /// SetCloseBtnEnable is read as a command id, even though only MF_GRAYED or MF_ENABLED is
        /// sent.
        /// </summary>
        private const uint MF_BYCOMMAND = 0x00000000;
        private const uint MF_GRAYED = 0x00000001;
        private const uint MF_ENABLED = 0x00000000;
        private const uint SC_CLOSE = 0xF060;
        private const int GWL_STYLE = (-16)              /* window style */ ;
        private const int WS_SYSMENU = 0x00080000;
        #endregion

        #region CommandBinding
        //コンボ名や要素順変更の場合注意！！
        /// <summary>
        /// ファイルスケール単位初期化
        /// </summary>
        public static readonly RoutedCommand InitSelectedFileScaleCombCommand = new RoutedCommand("SetScaleFileComb", typeof(MainWindow));
        /// <summary>
        /// ファイル単位初期化
        /// </summary>
        public static readonly RoutedCommand InitSelectedFileCombCommand = new RoutedCommand("SetFileComb", typeof(MainWindow));
        /// <summary>
        /// LCD単位初期化
        /// </summary>
        public static readonly RoutedCommand InitSelectedLCDCombCommand = new RoutedCommand("SetLCDComb", typeof(MainWindow));

        #endregion

        #region メンバ変数


        /// <summary>
        ///  Title( ノーマルサイズ ) 指定  Window_SourceInitialized()
        /// </summary>
        private int defszX = Settings.Default.DefWindowW;
        /// <summary>
        /// Read from settings when the window is created and passed to each Win32API instance along
        /// with defszX.
        /// </summary>
        private int defszY = Settings.Default.DefWindowH;
        /// <summary>
        /// Shared by both WndProc branches; IsExistUSBDevice writes comNum and mcrkind of the view
        /// model's comInfo through ref.
        /// </summary>
        private Com_Wrapper comWrap = new Com_Wrapper();
        /// <summary>
        /// Created only when AutoStart is on; otherwise it stays null.
        /// </summary>
        private System.Windows.Forms.NotifyIcon _notifyIcon;
        /// <summary>
        /// Created and started in Window_Loaded.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer usbConnectCheckTimer;
        /// <summary>
        /// シリアルチェック用
        /// </summary>
        private bool processFlag = false;
        /// <summary>
        /// Starts as Descending, so the first SortSaveListView call flips it and sorts ascending.
        /// </summary>
        private ListSortDirection sortId = ListSortDirection.Descending;
        /// <summary>
        /// Assigned in the constructor. In design mode the constructor returns early, so vw stays
        /// null there.
        /// </summary>
        private MainWindowViewModel vw = null;

        /// <summary>
        /// These delegate types let a handler re-post itself through Dispatcher.BeginInvoke with
        /// the same arguments after an InvalidOperationException.
        /// </summary>
        private delegate void CloseBtnEnableDelegate(object sender, MyCloseBtnEventArgs e);
        private delegate void MainWindow_MyKeyDownDelegate(object sender, System.Windows.Input.KeyEventArgs e);
        private delegate void MainWindow_PreviewTextInputDelegate(object sender, System.Windows.Input.TextCompositionEventArgs e);

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainWindow()
        {
            // Set before InitializeComponent, so resources loaded by the XAML and all number and
            // date formatting in this window use English.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
            // debug: デザインモードの場合、処理中止
            if (MyDebug.MyDebug.IsInDesignMode())
            {
                // Returning here skips InitializeComponent and the view model, so none of the
                // handlers below are wired in the designer.
                return;
            }

            InitializeComponent();
            this.Icon = MyUty.GetMainIcon(Properties.Resources.MainIconName);

            // The view model must exist before InitEvent, which subscribes to its RequestClose and
            // CommunicateDM events.
            vw = new MainWindowViewModel();
            this.DataContext = vw;

            InitEvent();

            //常駐管理
            InitNotifyManage();
        
            // データ保存タブ
            InitDownloadTab();
            // Hidden keeps the menu's layout space; only Collapsed would remove it.
            Menu_Support.Visibility = Visibility.Hidden;//メニューの「Help」非表示

            //Language項目
            //メニュー「Recording Setting」の文字を大きくしたので、それにあわせて、各項目を大きくし、タブ高さを調整
            //タブ項目全般を調整
            this.SetTimeDatePicker.Width = 320;
            // These are fixed pixel sizes for the English strings, which match the English culture
            // forced above.
            this.ResetToFactoryDefault.Width = 190;

            this.AutoOpenGrid_ROW1.Height = new GridLength(66);
            this.AutoOpenGrid.Height = 65;
            this.AutoOpenGrid_B1.Height = 55;
            this.AutoOpenGrid_L1.Height = 46;
            this.AutoOpenGrid_B2.Height = 55;
            this.AutoOpenGrid_SP1.Height = 65;
            this.AutoOpenGrid_COL2.Width = new GridLength(140);
            this.AutoOpenYes.Content = "Yes";
            this.AutoOpenNo.Content = "No";
            this.Clm_BtnSpace.Width = new GridLength(106.0);
            //（表示は常に言語の先頭、Apply等ボタンは、OKに合わせる）
            this.Panel_download.Width = 110;
            // Panel widths of 110 match the button widths of 98 below, so buttons line up across
            // tabs.
            this.Panel_warn.Width = 110;
            this.Panel_recStartV.Width = 110;
            this.Panel_recStartTC.Width = 110;
            this.Panel_Adjustment.Width = 110;
            this.Panel_clocl.Width = 110;

            this.BtnDownload.Width = 98;
            this.BtnCancel.Width = 98;
            this.BtnApply.Width = 98;
            this.BtnSendToMcr.Width = 98;
            this.BtnGetSettings2.Width = 98;
            this.Label_scale1pos.Width = 90;
            this.Label_scale2pos.Width = 90;
            this.BtnRecStartV.Width = 98;
            this.BtnRecStopV.Width = 98;
            this.BtnGetSettings1V.Width = 98;
            this.BtnSendSettingsV.Width = 98;
            this.BtnGroupRecStartV.Width = 98;
            this.BtnRecStartTC.Width = 98;
            this.BtnRecStopTC.Width = 98;
            this.BtnGetSettings1TC.Width = 98;
            this.BtnSendSettingsTC.Width = 98;
            this.BtnGroupRecStartTC.Width = 98;
            this.BtnSendAdjustmentSetting.Width = 98;
            this.BtnSendClockSetting.Width = 98;
            this.TabHelp.Width = 98;
            // The Help tab gets the same width as the buttons, plus a right and bottom margin.
            this.TabHelp.Margin = new Thickness(0, 0, 4, 20);

            //言語で文字列が伸びる分、右に寄せるマージンを調整（一番右は 15）
            Thickness ConnectImgMargin = new Thickness(0, 10, 18, 15);
            // Thickness is a struct, so each image receives its own copy of this margin.
            this.DeviceConnectImg1.Margin = ConnectImgMargin;
            this.DeviceConnectImg2.Margin = ConnectImgMargin;
            this.DeviceConnectImg3V.Margin = ConnectImgMargin;
            this.DeviceConnectImg3TC.Margin = ConnectImgMargin;
            this.DeviceConnectImg4.Margin = ConnectImgMargin;
            this.DeviceConnectImg5.Margin = ConnectImgMargin;

            //１：１スケモード　タブ
            this.BtnCreateNewUnit.Width = 90;

            // Hidden keeps the grid and tab in the layout but invisible; nothing here re-shows
            // them.
            this.AutoOpenGrid.Visibility = Visibility.Hidden;//未使用
            this.AdjustmentTab.Visibility = Visibility.Hidden;//未使用
            this.Menuname_AdjustmentTC.Visibility = Visibility.Hidden;
        }

        #endregion

        #region 常駐管理
        /// <summary>
        /// 常駐管理初期設定
        /// </summary>
        private void InitNotifyManage()
        {
            // The view model always mirrors AutoStart, but the null check means the tray icon is
            // built at most once.
            vw.CurrentAutoStartFlag = Settings.Default.AutoStart;
            if (Settings.Default.AutoStart && _notifyIcon == null)
            {
                //作成
                _notifyIcon = new System.Windows.Forms.NotifyIcon();
                // The icon file is loaded from the directory of the executing assembly's first
                // module.
                string execPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                _notifyIcon.Icon = new System.Drawing.Icon(execPath + @"\mcr4v.ico");
                _notifyIcon.Visible = false;
                //ContextMenu
                var ctxMenu = new System.Windows.Forms.ContextMenuStrip();
                var exitItem = new System.Windows.Forms.ToolStripMenuItem();
                exitItem.Text = Properties.Resources.Menu_Exit;
                ctxMenu.Items.Add(exitItem);
                // The tray menu has one item, Exit, which disposes the icon and shuts down the
                // application.
                exitItem.Click += new EventHandler(exitItem_Click);
                _notifyIcon.ContextMenuStrip = ctxMenu;

                // A left click on the tray icon restores the window (see _notifyIcon_MouseClick).
                _notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(_notifyIcon_MouseClick);
            }
        }
        /// <summary>
        ///  拡張表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _notifyIcon_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // All exceptions here are swallowed, so a failed restore leaves the window as it was.
            try
            {
                // 左クリック 拡張表示
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    this.Visibility = Visibility.Visible;
                    this.WindowState = WindowState.Normal;

                    try
                    {
                        // After the restore, the same Win32API setup as in OnSourceInitialized is
                        // applied again with the default size; a failure there does not undo the
                        // restore.
                        Win32API noclose = new Win32API(this, defszX, defszY);
                        noclose.SourceInitialized();
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Disposing before Shutdown removes the tray icon together with the process exit.
                _notifyIcon.Dispose();
                System.Windows.Application.Current.Shutdown();
            }
            catch
            {

            }
        }

        #endregion

        #region private method
        /// <summary>
        /// CanComFlag works as a busy latch: it is cleared while InitDLL runs and set again on both
        /// outcomes. A call that finds it false returns false without touching the device or the
        /// display. The result is true only when InitDLL returns 0. For example, in Window_Loaded a
        /// nonzero return leaves IsConnectUSBFlag Hidden and yields false; with "/s" this closes
        /// the window.
        /// </summary>
        private bool MyShowWindow()
        {
            ComFunc Com = new ComFunc(vw.CommunicateDM);
            bool result = false;
            // Device Connect状態 取得
            if (vw.CommunicateDM.CanComFlag)
            {
                vw.CommunicateDM.CanComFlag = false;
                // Device初期化
                if (Com.InitDLL(vw.CommunicateDM.KindEnum) == 0)
                {
                    //Table1
                    SetTableData();

                    vw.IsConnectUSBFlag = Visibility.Visible;
                    if (this.Visibility != System.Windows.Visibility.Visible || this.WindowState != System.Windows.WindowState.Normal)
                    {
                        // A hidden or minimized window is brought back only in resident
                        // (AutoStart) mode; otherwise its state is left alone.
                        if (Settings.Default.AutoStart)
                        {
                            // 表示
                            ShowMainWindow();
                        }
                    }
                    result = true;
                }
                else
                {
                    vw.IsConnectUSBFlag = Visibility.Hidden;
                }
                vw.CommunicateDM.CanComFlag = true;

                // Only reached inside the CanComFlag branch, so a call blocked by the latch does
                // not refresh the display.
                SetConnectFlag();
            }
            return result;
        }

        /// <summary>
        /// Table info is loaded before body info. Pending edits in the save lists are then dropped
        /// so that they don't survive a reload.
        /// </summary>
        private void SetTableData()
        {
            vw.InitTableInfo();
            vw.InitBodyInfo();

            //変更された表示内容を削除(初期化)
            vw.CommunicateDM.ClearSaveListAll();
        }

        private void ShowMainWindow()
        {
            this.Show();
            this.WindowState = WindowState.Normal;
            this.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// COMポート変更フラグ受信
        /// </summary>
        /// <returns></returns>
        private bool DisplayComBMP()
        {
            // Same InitDLL and reload path as MyShowWindow, without the CanComFlag latch or any
            // visibility change. Returns false when InitDLL gives a nonzero code.
            bool funcRC = true;
            // Device初期化
            ComFunc Com = new ComFunc(vw.CommunicateDM);
            int RC = Com.InitDLL(vw.CommunicateDM.KindEnum);
            if (RC == 0)
            {
                //Table1
                SetTableData();
            }
            else
            {
                funcRC = false;
            }

            return funcRC;
        }
        #endregion

        #region event method
        /// <summary>
        /// Runs once the HWND exists, which the hook and RegisterHidNotification both need. Any
        /// failure is swallowed, and the window then gets no device-change messages.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            try
            {
                // Title( ノーマルサイズ ) のタイミング修正  Window_Loaded() → SourceInitialized()
                // Window_Loaded時点では、ddwWindowsMaxXYから取得したtitleのサイズ取得に失敗している場合がある。
                //
                Win32API noclose = new Win32API(this, defszX, defszY);
                noclose.SourceInitialized();

                // ハンドルを取得
                WindowInteropHelper windowInteropHelper = new WindowInteropHelper(this);
                // フックの指定
                HwndSource source = HwndSource.FromHwnd(windowInteropHelper.Handle);
                // WndProc()をフック
                source.AddHook(new HwndSourceHook(WndProc));

                //　実機判定　機器変更通知排除
                Com_Wrapper Com_w = new Com_Wrapper();
                // A separate Com_Wrapper instance from the comWrap field; it only registers this
                // window handle for notifications.
                Com_w.RegisterHidNotification(windowInteropHelper.Handle);
            }
            catch
            {

            }
        }
        
        /// <summary>
        /// EndDownloadTab reads the list column width while the grid still exists, then saves
        /// settings. Edits are cleared and the file list window is closed after the Win32API close
        /// step.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // データのダウンロード終了処理
            EndDownloadTab();

            // 終了処理
            Win32API endEvent = new Win32API(this, defszX, defszY);
            endEvent.Close();

            //変更された表示内容を全て削除(初期化)
            vw.CommunicateDM.ClearSaveListAll();

            vw.CloseDlFileListWindow();
        }

        /// <summary>
        /// Walks the channels with a counter to find the one at SelectedChNum. A channel whose
        /// SelectCombFileString is null is skipped. The counter still advances for every channel,
        /// so with SelectedChNum 2 the third channel is matched. The channel gets a new
        /// UnitItemString holding the chosen string, not the combo's own item. A null SelectedItem
        /// changes nothing.
        /// </summary>
        private void SelectUnitCombo1_DropDownClosed(object sender, EventArgs e)
        {
            ScaleAllSettingsViewModel vm = vw.Table1CntVM.ScaleAllSettingsVM;
            int flagIndex = 0;
            foreach (ScaleSettingsViewModel scaleCh in vm.ScaleAllInfoVM)
            {
                if (scaleCh.SelectCombFileString != null)
                {
                    if (flagIndex == vm.SelectedChNum)
                    {
                        object item = ((System.Windows.Controls.ComboBox)sender).SelectedItem;
                        if (item != null)
                        {
                            scaleCh.SelectCombFileString = new UnitItemString()
                            {
                                UnitItemStr = ((UnitItemString)item).UnitItemStr
                            };
                        }
                    }
                }
                flagIndex++;
            }
        }

        /// <summary>
        /// Same channel lookup as SelectUnitCombo1_DropDownClosed, but the LCD table is copied
        /// through the UnitItemTables copy constructor.
        /// </summary>
        private void SelectUnitCombo2_DropDownClosed(object sender, EventArgs e)
        {
            ScaleAllSettingsViewModel vm = vw.Table1CntVM.ScaleAllSettingsVM;
            int flagIndex = 0;
            foreach (ScaleSettingsViewModel scaleCh in vm.ScaleAllInfoVM)
            {
                if (scaleCh.SelectCombLCDString != null)
                {
                    if (flagIndex == vm.SelectedChNum)
                    {
                        object item = ((System.Windows.Controls.ComboBox)sender).SelectedItem;
                        if (item != null)
                        {
                            scaleCh.SelectCombLCDString = new UnitItemTables((UnitItemTables)item);
                        }
                    }
                }
                flagIndex++;
            }
        }

        /// <summary>
        /// Restores the width of column 0 of the download list from settings; EndDownloadTab writes
        /// it back.
        /// </summary>
        private void InitDownloadTab()
        {
            // ダウンロードリストのカラム幅
            SaveListGrid.ColumnDefinitions[0].Width = new System.Windows.GridLength(Settings.Default.SaveListVW_Width);
        }

        /// <summary>
        /// The cast to int truncates a fractional width, e.g. 212.6 is stored as 212.
        /// </summary>
        private void EndDownloadTab()
        {
            // 表示設定_ダウンロードタブ
            // 幅の記録
            Settings.Default.SaveListVW_Width = (int)SaveListGrid.ColumnDefinitions[0].Width.Value;
            //Save
            SettingsTableCnt.EndSettingsTableCnt();
        }

        private void InitLCDVM()
        {
            ScaleAllSettingsViewModel vm = vw.Table1CntVM.ScaleAllSettingsVM;
            foreach (ScaleSettingsViewModel scaleCh in vm.ScaleAllInfoVM)
            {
                scaleCh.UnitSettingsVM.InitSelectedFileComb_LCD = MainWindow.InitSelectedFileCombCommand;
            }
        }
        /// <summary>
        /// RemoteObject.Received is raised when another launch of the program signals this one. The
        /// handler runs through Dispatcher.Invoke so that device re-detection and window activation
        /// happen on the UI thread.
        /// </summary>
        private void InitEvent()
        {
            SingleInstanceApp.RemoteObject.Received += (s, e) =>
            {
                this.Dispatcher.Invoke((Action)(() =>
                {
                    this.MyShowWindow();
                    this.ShowMainWindow();
                    SingleInstanceApp.Helper.WindowActivate(this);
                }));
            };

            vw.RequestClose += (d, e) =>
            {
                this.Close();
            };
            // The communication object can grey out or re-enable the Close button while it works;
            // see SetCloseBtnEnable.
            vw.CommunicateDM.RequestEnable += this.SetCloseBtnEnable;
            this.PreviewTextInput += this.MainWindow_PreviewTextInput;
            // KeyDown here, with PreviewTextInput above, feeds the LCD unit editing in MyKeyDown
            // and MainWindow_PreviewTextInput.
            this.KeyDown += this.MyKeyDown;
        }

        /// <summary>
        /// ハンドルの取得
        /// </summary>
        /// <returns></returns>
        private IntPtr GetHandle()
        {
            // Only valid after the window has a presentation source; before that the as-cast
            // yields null and reading Handle throws.
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            return source.Handle;
        }

        #region WndProc
        /// <summary>
        /// SelectedIndex -1 leaves both unit combos with no selection. MyShowWindow then tries the
        /// device once. The "/s" check runs next, and the timer is started after it in every case.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //当日の時刻に
            SetTimeDatePicker.Value = MyUty.MyDateTimeNow();

            //ファイルスケール単位初期表示位置
            SelectUnitCombo1.SelectedIndex = -1;
            SelectUnitCombo2.SelectedIndex = -1;

            bool RC = MyShowWindow();

            // Only the exact argument "/s" counts. In that mode the window hides, minimizes and
            // closes unless AutoStart is on and the device initialized.
            if (App.eventArg.Length > 0 && App.eventArg.Equals("/s"))
            {
                //サービス起動(常駐設定でない、または接続できない場合は終了)
                if (Settings.Default.AutoStart == false || RC == false)
                {
                    this.Hide();
                    this.WindowState = WindowState.Minimized;
                    this.Close();
                }
            }

            //*******************************************************
            //* MCR4V USB差込み確認用タイマー設定
            //*******************************************************
            usbConnectCheckTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal);
            // A DispatcherTimer raises Tick on the UI thread, so SetConnectFlag refreshes the
            // buttons once per second without marshaling.
            usbConnectCheckTimer.Interval = new TimeSpan(0,0,1);
            usbConnectCheckTimer.Tick += new EventHandler(usbConnectCheckTimer_Tick);
            usbConnectCheckTimer.Start();
        }

        private void Window_Closing(object sender,CancelEventArgs e)
        {
        }

        /// <summary>
        /// Static, so it keeps the last non-empty device kind across messages. The end of WndProc
        /// compares it with the current kind: V before and TC after opens the download data tab.
        /// </summary>
        private static MCR4VKindEnum mcrKindBack = MCR4VKindEnum.NoKind;
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == MainWindow.WM_DEVICECHANGE)
            {
                if (wParam.ToInt32() == MainWindow.DBT_DEVICEARRIVAL ||
                    wParam.ToInt32() == MainWindow.DBT_DEVICEREMOVECOMPLETE)
                {
                    // Only a known kind is remembered, so the comparison below is made against the
                    // last real device.
                    if (vw.CommunicateDM.comInfo.mcrkind != MCR4VKindEnum.NoKind)
                    {
                        mcrKindBack = vw.CommunicateDM.comInfo.mcrkind;
                    }
                }
                // Every WM_DEVICECHANGE is marked handled, whatever its event code.
                handled = true;
                // processFlag is a re-entrancy latch: a device message that arrives while one is
                // being processed, for instance during MyShowWindow, returns at once without
                // action.
                if (processFlag == false)
                {
                    processFlag = true;
                }
                else
                {
                    return IntPtr.Zero;
                }
                //処理開始
                if (wParam.ToInt32() == MainWindow.DBT_DEVICEARRIVAL)
                {
                    //Table1
                    if (vw.CommunicateDM.comInfo.comNum <= 0)
                    {
                        //未接続
                        if (comWrap.IsExistUSBDevice(ref vw.CommunicateDM.comInfo.comNum, ref vw.CommunicateDM.comInfo.mcrkind))
                        {
                            // Arrival acts only when no port is recorded (comNum <= 0). If
                            // IsExistUSBDevice finds the device, its kind is adopted and
                            // MyShowWindow initializes it.
                            vw.CommunicateDM.KindEnum = vw.CommunicateDM.comInfo.mcrkind;
                            MyShowWindow();
                        }
                    }
                }
                else if (wParam.ToInt32() == MainWindow.DBT_DEVICEREMOVECOMPLETE)
                {
                    //Table1
                    if (vw.CommunicateDM.comInfo.comNum > 0)
                    {
                        //接続中
                        if (!comWrap.IsExistUSBDevice(ref vw.CommunicateDM.comInfo.comNum, ref vw.CommunicateDM.comInfo.mcrkind))
                        {
                            // Removal while connected and the device is gone: -1 marks "no port",
                            // and KindEnum takes whatever kind IsExistUSBDevice left in comInfo.
                            vw.IsConnectUSBFlag = Visibility.Hidden;
                            vw.CommunicateDM.comInfo.comNum = -1;
                            vw.CommunicateDM.KindEnum = vw.CommunicateDM.comInfo.mcrkind;
                        }
                        else if (IsConnect_CanCommunicateDevice())
                        {
                            // The device is still listed and a port answers GetConctDevice, so the
                            // connection is re-initialized.
                            MyShowWindow();
                        }
                        else
                        {// MCRが抜かれたケース
                            // The device is listed but no port answers, so kind, port and the
                            // connected flag are all reset.
                            vw.CommunicateDM.KindEnum = MCR4VKindEnum.NoKind;
                            vw.CommunicateDM.comInfo.comNum = -1;
                            vw.IsConnectUSBFlag = System.Windows.Visibility.Hidden;
                        }
                    }
                }
                // The latch is released before SetConnectFlag, so later device messages are
                // processed again.
                processFlag = false;
                SetConnectFlag();

                if (wParam.ToInt32() == MainWindow.DBT_DEVICEARRIVAL ||
                    wParam.ToInt32() == MainWindow.DBT_DEVICEREMOVECOMPLETE)
                {
                    if (vw.CommunicateDM.comInfo.mcrkind != MCR4VKindEnum.NoKind)
                    {
                        if (mcrKindBack != vw.CommunicateDM.comInfo.mcrkind)
                        {
                            this.vw.Pb_ShowDownloadDataTab();
                        }
                    }
                }
            }
            else if (msg == MainWindow.WM_CLOSE)
            {
                // A WM_CLOSE whose wParam equals MY_END turns off resident start-up. handled stays
                // false, so the window still processes the close.
                if (wParam.ToInt32() == MainWindow.MY_END)
                {
                    //KillTaskのEnd押下時の処理
                    IXDAZO.Properties.Settings.Default.AutoStart = false;
                }
            }

            return IntPtr.Zero;
        }
        #endregion
        /// <summary>
        /// Clears the selection on every change, so rows in this warning list never stay selected.
        /// </summary>
        private void warnList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            warnList1.UnselectAll();
        }

        private void scaleSettingsList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // An empty selection passes -1, which the channel loops above and below never match.
            vw.Table1CntVM.ScaleAllSettingsVM.SelectedChNum = ScaleSettingsList.SelectedIndex;
        }
        #endregion
       
        /// <summary>
        /// Shift plus right-click turns the record-start confirmation back on and saves the setting
        /// at once.
        /// </summary>
        private void RecStartSettings_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                Settings.Default.ConfirmRecStartFlag = true;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// The command parameter must be an int; -1 maps to index 0. A parameter of 3 selects item
        /// 3, and an index at or beyond Count throws.
        /// </summary>
        private void CommandBinding_File_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            //装置設定載せ替えでリセット
            if ((SelectUnitCombo1.Items.Count) > 0)
            {
                //ファイル登録が存在場合、なしor登録の最新を指定
                int indexPoint = (int)e.Parameter == -1 ? 0 : (int)e.Parameter;
                SelectUnitCombo1.SelectedItem = SelectUnitCombo1.Items[indexPoint];
            }
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if ((SelectUnitCombo2.Items.Count) > 0)
            {
                //ファイル登録が存在場合、なしor登録の最新を指定
                int indexPoint = (int)e.Parameter == -1 ? 0 : (int)e.Parameter;
                // Same mapping as CommandBinding_File_Executed, applied to the LCD unit combo.
                SelectUnitCombo2.SelectedItem = SelectUnitCombo2.Items[indexPoint];
            }
        }

        /// <summary>
        /// Each new DataContext starts with the first row selected.
        /// </summary>
        private void SaveListView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((ListView)sender).SelectedIndex = 0;
        }

        #region ListView操作
        
        private void SaveListView_Click(object sender, RoutedEventArgs e)
        {
            SortSaveListView();
        }


        /// <summary>
        /// SaveListView 全選択
        /// </summary>
        private void SaveListView_SelectAll(object sender, RoutedEventArgs e)
        {
            // Sets the flag on the underlying items, so the list updates only if SaveDataListModel
            // raises change notification.
            foreach (SaveDataListModel item in vw.SelectSaveDataListVM.SaveDataLists)
            {
                item.ChkFlag = RecCommonFlagEnum.ON;
            }
        }


        /// <summary>
        /// SaveListView 全選択解除
        /// </summary>
        private void SaveListView_CancelAll(object sender, RoutedEventArgs e)
        {
            foreach (SaveDataListModel item in vw.SelectSaveDataListVM.SaveDataLists)
            {
                item.ChkFlag = RecCommonFlagEnum.OFF;
            }
        }
        #endregion
        private void RecULimitStrTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // Assigning Text moves the caret, so Select puts it back at the end after
            // CutDecimalPoint trims the text.
            tb.Text = MyCommonUty.CutDecimalPoint(tb.Text);
            tb.Select(tb.Text.Length, 0);
        }

        private void RecLLimitStrTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // Same trimming and caret handling as the upper-limit box.
            tb.Text = MyCommonUty.CutDecimalPoint(tb.Text);
            tb.Select(tb.Text.Length, 0);
        }

        /// <summary>
        /// On the LCD unit sub-tab, Delete clears the selected slot of the selected channel unless
        /// FileScaleUnitCnt's text box has focus. The key is read with Keyboard.IsKeyDown rather
        /// than e.Key. If the UI is not ready and InvalidOperationException is thrown, the handler
        /// re-posts itself with the same arguments.
        /// </summary>
        private void MyKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (IsLCDUnitEdit())
                {
                    if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.Delete) && FileScaleUnitCnt.MyText.IsFocused != true)
                    {
                        e.Handled = true;

                        // Here the counter advances only for channels with a non-null LCD table.
                        // This matches SelectedChNum the same way as the drop-down handlers only
                        // when no earlier channel is null.
                        ScaleAllSettingsViewModel vm = vw.Table1CntVM.ScaleAllSettingsVM;
                        int flagIndex = 0;
                        foreach (ScaleSettingsViewModel scaleCh in vm.ScaleAllInfoVM)
                        {
                            if (scaleCh.SelectCombLCDString != null)
                            {
                                if (flagIndex++ == vm.SelectedChNum)
                                {
                                    // An empty table gets one blank entry first so that index 0
                                    // exists. A slot beyond the table drops the key.
                                    if (scaleCh.SelectCombLCDString.Count == 0)
                                    {
                                        scaleCh.SelectCombLCDString.Add(new UnitItemTable());
                                    }
                                    if (scaleCh.SelectCombLCDString.Count <= scaleCh.UnitSettingsVM.UnitItemLCDVM.SelectUnitNum)
                                    {
                                        break;
                                    }
                                    scaleCh.SelectCombLCDString[scaleCh.UnitSettingsVM.UnitItemLCDVM.SelectUnitNum].ClearItemTable();
                                    // Marks the scale settings as changed so that the edit counts
                                    // as unsaved.
                                    vw.Table1CntVM.IsDataChanged_Scale = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.InvalidOperationException)
            {
                this.Dispatcher.BeginInvoke((Delegate)(new MainWindow_MyKeyDownDelegate(MyKeyDown)), sender, e);
            }
        }

        /// <summary>
        /// On the LCD unit sub-tab, characters outside ValidChar are always swallowed. A valid
        /// character is written into the selected slot when FileScaleUnitCnt's text box lacks
        /// focus. Only e.Text[0] is stored, in its original case: "a" passes ValidChar as "A", but
        /// 'a' is written.
        /// </summary>
        private void MainWindow_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                if (IsLCDUnitEdit())
                {
                    if (!ValidChar(e.Text))
                    {
                        e.Handled = true;
                    }
                    else if (FileScaleUnitCnt.MyText.IsFocused != true && e.Text.Length > 0)
                    {
                        e.Handled = true;

                        int flagIndex = 0;
                        ScaleAllSettingsViewModel vm = vw.Table1CntVM.ScaleAllSettingsVM;
                        foreach (ScaleSettingsViewModel scaleCh in vm.ScaleAllInfoVM)
                        {
                            if (scaleCh.SelectCombLCDString != null)
                            {
                                if (flagIndex++ == vm.SelectedChNum)
                                {
                                    // Unlike MyKeyDown, no blank entry is added, so typing into an
                                    // empty table is ignored.
                                    if (scaleCh.SelectCombLCDString.Count <= scaleCh.UnitSettingsVM.UnitItemLCDVM.SelectUnitNum)
                                    {
                                        break;
                                    }
                                    scaleCh.SelectCombLCDString[scaleCh.UnitSettingsVM.UnitItemLCDVM.SelectUnitNum].SetItemTable(e.Text[0]);
                                    vw.Table1CntVM.IsDataChanged_Scale = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.InvalidOperationException)
            {
                this.Dispatcher.BeginInvoke((Delegate)(new MainWindow_PreviewTextInputDelegate(MainWindow_PreviewTextInput)), sender, e);
            }
        }
        #region private method - 保存リスト Sort
        /// <summary>
        /// Each call flips the direction and replaces any earlier sort with one on SaveDataNumber.
        /// The cast requires the list's ItemsSource to produce a ListCollectionView.
        /// </summary>
        private void SortSaveListView()
        {
            // カスタムソート
            ListCollectionView listSaveView = (ListCollectionView)CollectionViewSource.GetDefaultView(SaveListView.ItemsSource);

            sortId = sortId == ListSortDirection.Descending ? ListSortDirection.Ascending : ListSortDirection.Descending;
            listSaveView.SortDescriptions.Clear();
            listSaveView.SortDescriptions.Add(new SortDescription("SaveDataNumber", sortId));
            // ソート
            listSaveView.Refresh();
        }

        #endregion

        private bool IsLCDUnitEdit()
        {
            // True only on the Scale tab of Recording Settings with the LCD sub-tab selected.
            // Reordering either tab control changes this test.
            if (vw.SelectTabIndex_RecStart == (int)MainWindowViewRecStartTabEnum.ScaleandUnitSettings
                && ScaleandUnitTab.SelectedIndex == (int)MainWindowViewScaleSettingTabEnum.UnitSettings)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The allowed set holds printable ASCII from space to '@' and the letters A–Z, separated
        /// by spaces. Lowercase passes through ToUpper, and a space is found between the entries.
        /// IndexOf on the whole string also accepts an empty string at index 0; the Length check in
        /// MainWindow_PreviewTextInput keeps that case from being stored.
        /// </summary>
        private bool ValidChar(string _char)
        {
            //単位として入力可能な文字
            string validChars = " ! \" # $ % & ' ( ) * + , - . / 0 1 2 3 4 5 6 7 8 9 : ; < = > ? @ "
                + "A B C D E F G H I J K L M N O P Q R S T U V W X Y Z ";
            return (validChars.IndexOf(_char.ToUpper()) != -1);
        }

        /// <summary>
        /// 閉じるボタン抑止設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetCloseBtnEnable(object sender, MyCloseBtnEventArgs e)
        {
            try
            {
                // The system menu handle comes from the window's current handle; if the UI is not
                // ready, the InvalidOperationException handler re-posts the call.
                IntPtr hForm = GetSystemMenu(new WindowInteropHelper(this).Handle, false);
                if (e.isEnable == false)
                {
                    EnableMenuItem(hForm, SC_CLOSE, MF_GRAYED);
                }
                else
                {
                    EnableMenuItem(hForm, SC_CLOSE, MF_ENABLED);
                }
            }
            catch (System.InvalidOperationException)
            {
                this.Dispatcher.BeginInvoke((Delegate)(new CloseBtnEnableDelegate(SetCloseBtnEnable)), sender, e);
            }
        }

        #region private method
        /// <summary>
        /// 接続状態の表示設定
        /// </summary>
        public void SetConnectFlag()
        {
            // The panels follow comInfo.mcrkind: V shows only the V panel, TC only the TC panel,
            // and any other kind shows both. The TC buttons follow KindEnum and comNum. With a
            // port and TC, all six are enabled; with a port and another kind, all six are
            // disabled. Without a port, get-settings and stop stay enabled, start and send follow
            // KindEnum, and adjustment is disabled.
            MCR4VKindEnum kind = vw.CommunicateDM.comInfo.mcrkind;
            // The third argument tells the V table control (0) from the TC table control (1).
            TblCtrlV.SetConnectFlag(vw.IsConnectUSBFlag, kind, 0); // Table1Cnt
            TblCtrlTC.SetConnectFlag(vw.IsConnectUSBFlag, kind, 1); // Table2Cnt

            if (kind == MCR4VKindEnum.V)
            {
                HCC_RecStartV.Visibility = Visibility.Visible;
                HCC_RecStartTC.Visibility = Visibility.Hidden;
            }
            else if (kind == MCR4VKindEnum.TC)
            {
                HCC_RecStartV.Visibility = Visibility.Hidden;
                HCC_RecStartTC.Visibility = Visibility.Visible;
            }
            else
            {
                HCC_RecStartV.Visibility = Visibility.Visible;
                HCC_RecStartTC.Visibility = Visibility.Visible;
            }

            if (vw.CommunicateDM.comInfo.comNum > 0)
            {
                if (vw.CommunicateDM.KindEnum == MCR4VKindEnum.TC)
                {
                    BtnRecStartTC.IsEnabled = true;
                    BtnRecStopTC.IsEnabled = true;
                    BtnGetSettings1TC.IsEnabled = true;
                    BtnSendSettingsTC.IsEnabled = true;
                    BtnGroupRecStartTC.IsEnabled = true;
                    BtnSendAdjustmentSetting.IsEnabled = true;
                }
                else
                {
                    BtnRecStartTC.IsEnabled = false;
                    BtnRecStopTC.IsEnabled = false;
                    BtnGetSettings1TC.IsEnabled = false;
                    BtnSendSettingsTC.IsEnabled = false;
                    BtnGroupRecStartTC.IsEnabled = false;
                    BtnSendAdjustmentSetting.IsEnabled = false;
                }
            }
            else
            {
                if (vw.CommunicateDM.KindEnum == MCR4VKindEnum.TC)
                {
                    BtnRecStartTC.IsEnabled = true;
                    BtnSendSettingsTC.IsEnabled = true;
                }
                else
                {
                    BtnRecStartTC.IsEnabled = false;
                    BtnSendSettingsTC.IsEnabled = false;
                }
                BtnGetSettings1TC.IsEnabled = true;
                BtnRecStopTC.IsEnabled = true;
                BtnSendAdjustmentSetting.IsEnabled = false;
            }
        }
        
        /// <summary>
        /// Refreshes the connection display every second in addition to the device-change path.
        /// </summary>
        private void usbConnectCheckTimer_Tick(object sender, EventArgs e)
        {
            SetConnectFlag();
        }

        /// <summary>
        /// The DLL fills one byte per port in a buffer sized MaxPortCount; only its return code is
        /// passed on.
        /// </summary>
        private int GetConnectNum()
        {
            byte[] bufPort = new byte[Properties.Settings.Default.MaxPortCount];
            return MCR4V_CS.TdMCR4VCom_IsConnect(bufPort, Properties.Settings.Default.MaxPortCount);
        }

        /// <summary>
        /// A buffer byte of 1 marks a connected port, and index i stands for port i+1; e.g.
        /// bufPort[2] == 1 queries port 3. The first port whose GetConctDevice returns 0 gives
        /// true; if none does, the result is false.
        /// </summary>
        private bool IsConnect_CanCommunicateDevice()
        {
            byte[] bufPort = new byte[Properties.Settings.Default.MaxPortCount];
            MCR4V_CS.TdMCR4VCom_IsConnect(bufPort, Properties.Settings.Default.MaxPortCount);
            for (int i = 0; i < Properties.Settings.Default.MaxPortCount; i++)
            {
                if (1 == bufPort[i])
                {
                    int iPort = i + 1;

                    uint serial = 0;
                    ushort devCode = 0;
                    int RC = MCR4V_CS.TdMCR4VCom_GetConctDevice(Convert.ToUInt16(iPort), ref serial, ref devCode);
                    if (RC == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
