/*
 * View model for one file-list row whose save command lets the user rename or relocate the file on
 * disk. Every property setter raises PropertyChanged, even when the value is unchanged.
 * ImpOpenSaveFileDialog prefills a save dialog from PathName and FileName. Once the user confirms,
 * it moves the file and updates FileAllPath, FileName and PathName to the new location.
 */
using System.Windows.Input;
using Microsoft.Win32;
using System.IO;
using IXDAZO.Properties;


namespace IXDAZO.ViewModel
{
    class dlFileListViewModel : ViewModelBase
    {
        uint _srNumber;
        int _fileNumber;
        string _pathName;
        string _fileName;
        string _fileAllPath;
        bool _selectFlag;

        public dlFileListViewModel()
        { }

        #region プロパティ
        public uint SrNumber
        {
            get { return _srNumber; }
            set
            {
                if (_srNumber != value)
                {
                    _srNumber = value;
                }
                OnPropertyChanged("SrNumber");
            }
        }

        public int FileNumber
        {
            get { return _fileNumber; }
            set
            {
                if (_fileNumber != value)
                {
                    _fileNumber = value;
                }
                OnPropertyChanged("FileNumber");
            }
        }

        public string PathName
        {
            get { return _pathName; }
            set
            {
                if (_pathName != value)
                {
                    _pathName = value;
                }
                OnPropertyChanged("PathName");
            }
        }

        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (_fileName != value)
                {
                    _fileName = value;
                }
                OnPropertyChanged("FileName");
            }
        }

        public string FileAllPath
        {
            get { return _fileAllPath; }
            set
            {
                if (_fileAllPath != value)
                {
                    _fileAllPath = value;
                }
                OnPropertyChanged("FileAllPath");
            }
        }

        public bool SelectFlag
        {
            get { return _selectFlag; }
            set
            {
                if (_selectFlag != value)
                {
                    _selectFlag = value;
                }
                OnPropertyChanged("SelectFlag");
            }
        }
        #endregion

        #region WPFコマンド

        /// <summary>
        /// Created on first access and reused afterwards. Executing it ignores the parameter and
        /// calls ImpOpenSaveFileDialog.
        /// </summary>
        ICommand _openSaveFileDialog;
        public ICommand OpenSaveFileDialog
        {
            get
            {
                if (_openSaveFileDialog == null)
                {
                    _openSaveFileDialog = new RelayCommand(param => ImpOpenSaveFileDialog());
                }
                return _openSaveFileDialog;
            }
        }
        #endregion

        #region メソッド
        public void ImpOpenSaveFileDialog()
        {
            SaveFileDialog dialog = new SaveFileDialog();

            // PathName "C:\data\dl" and FileName "a.r4v" give "C:\data\dl\a.r4v" as the suggested
            // name.
            dialog.FileName = PathName + "\\" + FileName;

            // ファイル保存ダイアログを開く前のディレクトリを取得する
            string directory = Path.GetDirectoryName(PathName);
            // GetDirectoryName returns the parent of PathName, so for "C:\data\dl" this is
            // "C:\data".
            dialog.InitialDirectory = directory;
            dialog.Filter = Resources.FileFilter;
            // The dialog appends this when the user types a name without an extension.
            dialog.DefaultExt = "r4v";

            // Cancelling leaves the file and all properties untouched.
            if (dialog.ShowDialog() == true)
            {
                // The file moves only after the user confirms a target. A target the user chose
                // to overwrite is deleted first. Move throws if the source is gone; in that case
                // FileAllPath and FileName keep their old values.
                string source = PathName + "\\" + FileName;
                // The case-insensitive comparison skips the delete when the chosen target is the
                // source itself. Otherwise the file would be removed before it could be moved.
                if (File.Exists(dialog.FileName) && string.Compare(source, dialog.FileName, true) != 0)
                {
                    File.Delete(dialog.FileName);
                }
                File.Move(source, dialog.FileName);
                // Choosing "D:\out\b.r4v" sets FileAllPath to that path, FileName to "b.r4v" and
                // PathName to "D:\out".
                FileAllPath = dialog.FileName;
                // FileName takes the new name and PathName the folder it moved to.
                FileName = Path.GetFileName(dialog.FileName);
                PathName = Path.GetDirectoryName(dialog.FileName);

            }
        }

        #endregion
    }
}
