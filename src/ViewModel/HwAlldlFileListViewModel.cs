/*
 * Drives the window that lists downloaded files in groups. It launches the registered graph viewer
 * on the checked files and manages the default save folder. OpenGraph collects the quoted paths,
 * looks up the viewer's open command in the registry and starts it on a background worker. The
 * worker's completion handler reports a failure to start, or a viewer that had already exited.
 * RequestClose asks the view to close, either through CloseWindow or after a launch when
 * auto-close is enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

using IXDAZO.Helper;
using IXDAZO.Properties;

using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using Microsoft.Win32;


namespace IXDAZO.ViewModel
{
    class HwAlldlFileListViewModel : ViewModelBase
    {
        private MyObservableCollection<AlldlFileListViewModel> _hwdlList 
            = new MyObservableCollection<AlldlFileListViewModel>();
        public MyObservableCollection<AlldlFileListViewModel> hwDlList
        {
            get
            {
                return _hwdlList;
            }
            set
            {
                if (_hwdlList != value)
                {
                    _hwdlList = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("hwDlList");
            }
        }

        /// <summary>
        /// Starts from the stored default folder, and ApplyCommand writes it back to that same
        /// setting.
        /// </summary>
        private string _saveFolder = Settings.Default.DefSaveFileFolder;
        public string SaveFolder
        {
            get
            {
                return _saveFolder;
            }
            set
            {
                if (_saveFolder != value)
                {
                    _saveFolder = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("SaveFolder");
            }
        }

        #region メッセージボックスを閉じる

        public event EventHandler RequestClose;

        private void OnRequestClose()
        {
            // Copies the delegate first, so a handler removed between the null check and the call
            // cannot cause a null invocation.
            var handler = RequestClose;
            if (null != handler)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion

        #region コマンド関係

        private ICommand _openGraph;
        //処理を記述する。
        public ICommand OpenGraph
        {
            get
            {
                if (_openGraph == null)
                {
                    _openGraph = new RelayCommand((param) => OpenGraphCommand());
                }
                return _openGraph;
            }
        }

        /// <summary>
        /// Builds one argument string from every checked row in every group, each path quoted and
        /// followed by a space. For example, two checked files a.csv and b.csv give "\"a.csv\"
        /// \"b.csv\" ".
        /// </summary>
        private void OpenGraphCommand()
        {
            string fname = "";

            foreach(var alldl in _hwdlList)
            {
                foreach(var dl in alldl.DlList)
                {
                    if (dl.SelectFlag)
                    {
                        fname += "\"" + dl.FileAllPath + "\" ";
                    }
                }
                if (fname.Length > 0)
                {
                    if (!(fname[fname.Length - 1].ToString().Equals(" ")))
                    {
                        fname = fname.Remove(fname.Length - 1, 1);
                    }
                }
                
            }
            // Runs even when nothing is checked, in which case the viewer gets an empty argument
            // string.
            OpenTandDGraph(fname);

        }

        /// <summary>
        /// T&DGraph起動
        /// </summary>
        /// <param name="fname"></param>
        /// <returns></returns>
        private bool OpenTandDGraph(string fname)
        {
            //レジストリを取得
            string subkey = "TandDGraph.Document\\shell\\open\\command\\";
            // Reads the open command registered under HKEY_CLASSES_ROOT for the viewer's document
            // class, read-only. If the key is missing, the user gets a message and the method
            // returns false without starting anything.
            RegistryKey k = Registry.ClassesRoot.OpenSubKey(subkey, false);
            if (k == null)
            {
                MessageBox.Show(Messages.OpenGraph_Failed_Mes, Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK);
                return false;
            }
            // Reads the key's default value. Removing " %1" leaves the program part of the
            // command, and the quoted file list is passed as arguments in its place.
            string strvalue = (string)k.GetValue("");
            k.Close();
            strvalue = strvalue.Replace(" %1", "");


            //別スレッド5分（300000ms)で T&DGraphプロセスの終了を待つ
            BackgroundWorker bwr = new BackgroundWorker();
            // Captured by both lambdas: the worker sets it, and the completion handler reads it.
            // It stays false when the started process had already exited by the time it was first
            // checked.
            bool prsErrFlag = false;
            bwr.DoWork += new DoWorkEventHandler( (s, e) =>
            {
                Process myProcess = null;
                try
                {
                    // If the process is still running, the flag is set and the thread blocks until
                    // it exits. The bounded WaitForExit in the loop condition then returns at once
                    // and ends the loop.
                    myProcess = Process.Start(strvalue, fname);
                    do
                    {
                        if (!(myProcess.HasExited))
                        {
                            prsErrFlag = true;
                            myProcess.WaitForExit();      //拡張アプリ終了を待つ
                        }
                    }
                    while (!(myProcess.WaitForExit(300000)));

                }
                finally
                {
                    if (myProcess != null)
                    {
                        myProcess.Close();
                    }
                }

            });
            // BackgroundWorker raises this on the thread that started it. e.Error holds any
            // exception thrown in DoWork, such as a failed Process.Start.
            bwr.RunWorkerCompleted += new RunWorkerCompletedEventHandler( (s, e) =>
            {
                // A viewer that could not be started is reported as such, not as a file count.
                if (e.Error != null)
                {
                    MessageBox.Show(Messages.OpenGraph_Failed_Mes, Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK);
                }
                else if (!prsErrFlag)
                {
                    // Reached when the viewer started but had already exited before the first
                    // check.
                    MessageBox.Show(Messages.OpenGraphFileCount_Error, Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                }
            });
            // Returns right away, so the method reports true before the viewer has started or
            // exited.
            bwr.RunWorkerAsync();


            #region Close画面
            // The window may close while the worker is still waiting. Neither lambda touches the
            // window itself.
            if (Settings.Default.AutoClose_Window_Flag)
            {
                OnRequestClose();
            }
            #endregion
            return true;

        }

        private ICommand _closeWindow;
        //処理を記述する。
        public ICommand CloseWindow
        {
            get
            {
                if (_closeWindow == null)
                {
                    _closeWindow = new RelayCommand((param) => OnRequestClose());
                }
                return _closeWindow;
            }
        }

        private ICommand _mySelectFolderDialog;
        //処理を記述する。
        public ICommand MySelectFolderDialog
        {
            get
            {
                if (_mySelectFolderDialog == null)
                {
                    _mySelectFolderDialog = new RelayCommand((param) => MySelectFolderDialogCommand(param));
                }
                return _mySelectFolderDialog;
            }
        }

        private void MySelectFolderDialogCommand(object param)
        {
            // A WinForms folder dialog shown modally from WPF. It starts at Documents, under the
            // Desktop root.
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();

            //ルートフォルダを指定します
            fbd.RootFolder = System.Environment.SpecialFolder.Desktop;

            //デフォルトで選択されているフォルダを指定します（必要であれば）
            fbd.SelectedPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            //[新しいフォルダ] ボタンを表示します
            fbd.ShowNewFolderButton = true;

            //フォルダー選択ダイアログを表示
            System.Windows.Forms.DialogResult dr = fbd.ShowDialog();
            // Only OK takes effect: the chosen folder is stored and persisted at once. Cancel
            // leaves SaveFolder unchanged.
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                SaveFolder = fbd.SelectedPath;
                ApplyCommand();
            }

        }


        private ICommand _apply;
        //処理を記述する。
        public ICommand Apply
        {
            get
            {
                if (_apply == null)
                {
                    _apply = new RelayCommand(param => ApplyCommand());
                }
                return _apply;
            }
        }
        /// <summary>
        /// Persists the current SaveFolder as the default save folder, then confirms with a
        /// message.
        /// </summary>
        private void ApplyCommand()
        {
            Settings.Default.DefSaveFileFolder = SaveFolder;
            Settings.Default.Save();
            MessageBox.Show(Messages.SetSaveFolder_Apply_Mes, Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK);
        }
        #endregion

    }
}
