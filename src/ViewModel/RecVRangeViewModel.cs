/*
 * Wraps one input-range block for selection in the UI and exposes whether that range may be
 * edited. Editing is allowed only when the start-detail flag passed in is ON.
 */
using IXDAZO.Model;
using IXDAZO.Helper;

/// <summary>
/// 入力レンジ選択用VM
/// </summary>
namespace IXDAZO.ViewModel
{
    class RecVRangeViewModel : ViewModelBase
    {
        private RecVRangeBlock _rVRangeBlock;
        //編集制御
        private bool _validateVRangeFlag;
               
        //コンストラクタ
        public RecVRangeViewModel(RecVRangeBlock listData,RecCommonFlagEnum sDetailFlag)
        {
            ValidateVRangeFlag = sDetailFlag == RecCommonFlagEnum.ON;
            this.RecVRangeBlock = listData;
           
        }
        //入力レンジブロック
        public RecVRangeBlock RecVRangeBlock
        {
            get { return this._rVRangeBlock; }
            // Replacing the block raises no PropertyChanged, so bindings do not see the new block.
            set{this._rVRangeBlock = value;}
        }
        //編集制御
        public bool ValidateVRangeFlag
        {
            get { return this._validateVRangeFlag; }
            set
            {
                // An unchanged value raises no notification, so setting the same flag repeatedly
                // is quiet.
                if (this._validateVRangeFlag == value) return;
                this._validateVRangeFlag = value;
                OnPropertyChanged("ValidateVRangeFlag");
            }
        }
               
    }
}
