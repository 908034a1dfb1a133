/*
 * Item view model for one interval choice: it keeps the display text and table value in a
 * RecIntervalBlock inside its own model and asks the table model once, at construction, whether
 * that interval is valid. ToString gives the display text for lists. The IDataErrorInfo members
 * return null for every property, so data validation never flags this item.
 */
using System.ComponentModel;
using IXDAZO.Model;

namespace IXDAZO.ViewModel
{
    internal class RecIntervalViewModel : ViewModelBase, IDataErrorInfo
    {
        private readonly RecIntervalModel _recIntervalModel = new RecIntervalModel();
        private IXDAZOData _tdData;
        private Table1Model _tableModel;
        private bool _validIntervalFlag = true; //Interval有効無効フラグ
        private bool _onePropertiesValid; //プロパティの入力チェック

        public RecIntervalViewModel(string s, int d, IXDAZOData tdData, Table1Model tdModel)
        {
            _recIntervalModel.RecIntervalBlock = new RecIntervalBlock()
            {
                dispData = s,
                tableData = d
            };
            _tdData = tdData;
            _tableModel = tdModel;
            // Must follow the block assignment, since ImpValidInterval receives the block. The
            // field starts true, so only a false result raises a change.
            ValidIntervalFlag = _tableModel.ImpValidInterval(RecIntervalBlock);
        }

        public RecIntervalBlock RecIntervalBlock
        {
            get { return _recIntervalModel.RecIntervalBlock; }
            // Replaces the block without raising PropertyChanged, so bound views keep the old
            // values until they are refreshed another way.
            set
            {
                if (_recIntervalModel.RecIntervalBlock != value)
                    _recIntervalModel.RecIntervalBlock = value;
            }
        }


        public bool ValidIntervalFlag
        {
            get { return _validIntervalFlag; }
            set
            {
                if (_validIntervalFlag != value)
                {
                    _validIntervalFlag = value;
                    OnPropertyChanged("ValidIntervalFlag");
                }
            }
        }


        public override string ToString()
        {
            return _recIntervalModel.RecIntervalBlock.dispData;
        }

        //データバインドでプロパティビューの値チェックの都度呼び出される（WPFが勝手に。）

        public bool OnePropertiesValid
        {
            get
            {
                return _onePropertiesValid;
            }
            set
            {
                if (_onePropertiesValid != value)
                {
                    _onePropertiesValid = value;
                    //同じモデルビュークラスを利用、かつモデルバインドは以下をマルチでバインドしているので
                    OnPropertyChanged("OnePropertiesValid");
                }
            }
        }

        public string Error
        {
            get { return null; }
        }


        public string this[string columnName]
        {
            get { return null; }
        }
    }
}
