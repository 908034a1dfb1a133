/*
 * View models for the per-channel scale list. ScaleSettingsViewModel gives one channel's
 * ScaleSettingsInfoModel to a converter editor (ChgScaleSettingsViewModel) and a unit picker
 * (UnitSettingsViewModel). Its ChNumStr and RecScaleSetFlagEnum read through to that model instead
 * of keeping their own copy. ScaleAllSettingsViewModel loads the two unit lists from disk once and
 * passes them with the data to ScaleAndUnitAllInfoViewModel, which also receives SetToControl
 * calls.
 */
using System.Windows.Input;
using IXDAZO.Helper;
using IXDAZO.Model;

namespace IXDAZO.ViewModel
{
    /// <summary>
    /// スケール設定一覧の1チャンネル分。換算式の編集(ChgScaleSettingsVM)と単位の選択(UnitSettingsVM)を持つ。
    /// </summary>
    class ScaleSettingsViewModel : ViewModelBase
    {
        private readonly ScaleSettingsInfoModel _info;
        private string _equationString;
        private UnitItemString _selectCombFileString;
        private UnitItemTables _selectCombLCDString;

        /// <summary>
        /// The editor is given the same info instance this view model reads, so changes made
        /// through either one go into one shared model.
        /// </summary>
        public ScaleSettingsViewModel(ScaleSettingsInfoModel info, IXDAZOData d, int chnum, SrUnitItemTables srLCD, SrUnitItemTables_File sr)
        {
            _info = info;
            UnitSettingsVM = new UnitSettingsViewModel(srLCD, sr);
            ChgScaleSettingsVM = new ChgScaleSettingsViewModel(info, this, chnum);
        }

        public ChgScaleSettingsViewModel ChgScaleSettingsVM { get; private set; }

        public UnitSettingsViewModel UnitSettingsVM { get; private set; }

        public string ChNumStr
        {
            get { return _info.ChNumStr; }
            set
            {
                // The comparison is against the model's value, since this view model keeps no
                // separate copy.
                if (_info.ChNumStr == value)
                    return;
                _info.ChNumStr = value;
                OnPropertyChanged("ChNumStr");
            }
        }

        /// <summary>換算式のプレビュー</summary>
        public string EquationString
        {
            get { return _equationString; }
            set
            {
                if (_equationString == value)
                    return;
                _equationString = value;
                OnPropertyChanged("EquationString");
            }
        }

        /// <summary>換算のON/OFF。換算式の編集と同じ値。</summary>
        public RecCommonFlagEnum RecScaleSetFlagEnum
        {
            get { return _info.RecScaleSetFlagEnum; }
            set
            {
                // The new value is handed to ChgScaleSettingsVM instead of being written to _info
                // here, while the getter reads _info directly.
                if (_info.RecScaleSetFlagEnum == value)
                    return;
                ChgScaleSettingsVM.RecScaleSetFlagEnum = value;
                OnPropertyChanged("RecScaleSetFlagEnum");
            }
        }

        /// <summary>ファイルの単位</summary>
        public UnitItemString SelectCombFileString
        {
            get { return _selectCombFileString; }
            set
            {
                // UnitItemString does not override equality, so this is a reference check:
                // choosing a different instance with the same text still notifies.
                if (_selectCombFileString == value)
                    return;
                _selectCombFileString = value;
                OnPropertyChanged("SelectCombFileString");
            }
        }

        /// <summary>LCDの単位</summary>
        public UnitItemTables SelectCombLCDString
        {
            get { return _selectCombLCDString; }
            set
            {
                // This is also a reference comparison, because a collection with the same
                // characters but a different instance counts as a change.
                if (_selectCombLCDString == value)
                    return;
                _selectCombLCDString = value;
                OnPropertyChanged("SelectCombLCDString");
            }
        }
    }

    /// <summary>
    /// 単位の選択肢と、LCD単位の編集位置
    /// </summary>
    class UnitSettingsViewModel : ViewModelBase
    {
        public UnitSettingsViewModel(SrUnitItemTables srLCD, SrUnitItemTables_File sr)
        {
            // The LCD list goes into the LCD editor's view model, while the file list is exposed
            // directly.
            UnitItemLCDVM = new UnitItem_LCD_ViewModel() { SrTable_LCD = srLCD };
            SrTable_File = sr;
        }

        /// <summary>単位の選択を初期化するコマンド</summary>
        public ICommand InitSelectedFileComb_LCD { get; set; }

        public UnitItem_LCD_ViewModel UnitItemLCDVM { get; private set; }

        /// <summary>ファイル単位の一覧</summary>
        public SrUnitItemTables_File SrTable_File { get; private set; }
    }

    /// <summary>
    /// 全チャンネルのスケール設定
    /// </summary>
    class ScaleAllSettingsViewModel : ViewModelBase
    {
        private int _selectedChNum;

        public ScaleAllSettingsViewModel(IXDAZOData d)
        {
            // Both unit files are read here, once per construction, so constructing this view
            // model throws if either file is missing.
            ScaleAllInfoVM = new ScaleAndUnitAllInfoViewModel(d, new SrUnitItemTables(), new SrUnitItemTables_File());
        }

        public ScaleAndUnitAllInfoViewModel ScaleAllInfoVM { get; private set; }

        /// <summary>一覧で選択しているチャンネル</summary>
        public int SelectedChNum
        {
            get { return _selectedChNum; }
            set
            {
                if (_selectedChNum == value)
                    return;
                _selectedChNum = value;
                OnPropertyChanged("SelectedChNum");
            }
        }

        public void SetToControl(IXDAZOData d)
        {
            ScaleAllInfoVM.SetToControl(d);
        }
    }
}
