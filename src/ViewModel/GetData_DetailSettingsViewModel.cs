/*
 * Backs a view of detail settings for data retrieval: DetailFlag and SaveFolderName pass straight
 * through to a GetData_DetailSettingsModel created in the constructor. Nothing reaches the
 * application settings until a command runs. SetSaveFolder saves the folder name, and OKClose
 * saves the flag as an int and then raises RequestClose for the view to act on.
 */
using System;
using System.Windows.Input;
using IXDAZO.Helper;
using IXDAZO.Model;

namespace IXDAZO.ViewModel
{
    class GetData_DetailSettingsViewModel:ViewModelBase
    {
        private GetData_DetailSettingsModel gdModel;
        private ICommand _setSaveFolder;
        private ICommand _okClose;

        public GetData_DetailSettingsViewModel()
        {
            this.gdModel = new GetData_DetailSettingsModel();
        }

        public GetDataDetailSettingsEnum DetailFlag
        {
            get => this.gdModel.DetailFlag;
            set
            {
                if(this.gdModel.DetailFlag != value)
                {
                    this.gdModel.DetailFlag = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("DetailFlag");
            }
        }

        public string SaveFolderName
        {
            get => this.gdModel.SaveFolderName;
            set
            {
                if (this.gdModel.SaveFolderName != value)
                {
                    this.gdModel.SaveFolderName = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("SaveFolderName");
            }
        }

        public ICommand SetSaveFolder
        {
            get
            {
                if(this._setSaveFolder == null)
                {
                    // The command is created on first access and reused afterwards; its parameter
                    // is ignored.
                    this._setSaveFolder = new RelayCommand((param) => this.SetSaveFolderCommand());
                }
                return this._setSaveFolder;
            }
        }
        /// <summary>
        /// Writes the folder currently held by the model, so an edit to SaveFolderName is saved
        /// only when this command runs; Save commits it to the user settings store.
        /// </summary>
        private void SetSaveFolderCommand()
        {
            Properties.Settings.Default.DefSaveFileFolder = this.gdModel.SaveFolderName;
            Properties.Settings.Default.Save();
        }

        public ICommand OKClose
        {
            get
            {
                if (this._okClose == null)
                {
                    this._okClose = new RelayCommand((param) => this.OKCloseCommand());
                }
                return this._okClose;
            }
        }

        /// <summary>
        /// Settings are saved before RequestClose fires, so the flag is already stored when the
        /// view closes; the enum is kept as its underlying int.
        /// </summary>
        private void OKCloseCommand()
        {
            Properties.Settings.Default.GetDataSaveFlag = (int)this.gdModel.DetailFlag;
            Properties.Settings.Default.Save();
            OnRequestClose();
        }

        public event EventHandler RequestClose;

        private void OnRequestClose()
        {
            // Copying the delegate first keeps a handler removed between the null check and the
            // call from causing a null invocation.
            EventHandler handler = this.RequestClose;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
