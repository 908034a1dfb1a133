/*
 * Exposes an SrUnitItemTables value and an int SelectUnitNum for binding, and raises
 * OnPropertyChanged from ViewModelBase when either one changes.
 */
namespace IXDAZO.ViewModel {
    class UnitItem_LCD_ViewModel : ViewModelBase {
        private Model.SrUnitItemTables _srTable_LCD;
        public Model.SrUnitItemTables SrTable_LCD {
            get { return this._srTable_LCD; }
            set
            {
                // Compares by reference, so assigning the same table instance again raises no
                // change event.
                if (this._srTable_LCD != value)
                {
                    this._srTable_LCD = value;
                    // NotifyPropertyChangedイベント発行
                    OnPropertyChanged("SrTable_LCD");
                }
            }
        }

        private int _selectUnitNum;
        public int SelectUnitNum {
            get { return _selectUnitNum; }
            set
            {
                if (_selectUnitNum != value)
                {
                    _selectUnitNum = value;
                    OnPropertyChanged("SelectUnitNum");
                }
            }
        }

        #region デフォルトコンストラクタ
        public UnitItem_LCD_ViewModel() {

        }

        #endregion
    }
}
