/*
 * Wraps one RecTCTypeBlock as an item in a sensor-type selection list; the block is taken exactly
 * as given to the constructor.
 */
using IXDAZO.Model;

/// <summary>
/// センサタイプ選択用VM
/// </summary>
namespace IXDAZO.ViewModel
{
    class RecTCTypeViewModel : ViewModelBase
    {
        //コンストラクタ
        public RecTCTypeViewModel(RecTCTypeBlock listData)
        {
            this.RecTCTypeBlock = listData;
        }

        //センサタイプブロック
        public RecTCTypeBlock RecTCTypeBlock { get; set; }
    }
}
