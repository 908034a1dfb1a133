/*
 * Builds one settings view model per channel, from 0 to Settings.Default.ChCount - 1, and
 * refreshes them from IXDAZOData. The position of an item in the collection is its channel index.
 */
using System.Windows;
using System.Windows.Threading;
using IXDAZO.Model;
using IXDAZO.Helper;
using IXDAZO.Properties;

namespace IXDAZO.ViewModel
{
    class ChAllSettingsInfoViewModel : ObservableNotifiableCollection<ChSettingsInfoViewModel>
    {
        //通知しないことの通知
        public bool IsChSettingsInfo { set; get; } 

        //コンストラクタ
        public ChAllSettingsInfoViewModel(IXDAZOData d)
        {            
            // Items are added in channel order. SetToControl relies on this when it maps position
            // to the arrays' index.
            for(int chnum=0;chnum<Settings.Default.ChCount;chnum++)
            {
                InitControl(d, chnum);          
            }           
        }
        //各Ch総合設定情報内部ベース（Dataクラス）からVMに渡すtdDataの参照
        public void SetToControl(IXDAZOData tdData)
        {
            int chNum = 0;
            foreach (ChSettingsInfoViewModel info in this)
            {
                // Every channel receives the same start-detail value.
                info.StartDetailSettingsEnum = tdData.startDetailBlock.dispData;

                // ChNumStr is numbered from 1, so the item at index 0 shows "1".
                info.ChNumStr = (chNum + 1).ToString();
                info.RecChFlagEnum = tdData.recChFlagBlockList.array[chNum].dispData;
                info.RecChNameStr = tdData.recChNameBlockList.array[chNum].dispData;

                //編集レンジ情報
                info.SelectedRecVRangeBlockNum = tdData.recVRangeBlockList.array[chNum].tableData;
                info.SelectedRecVRangeBlock.RecVRangeBlock = tdData.recVRangeBlockList.array[chNum];
                // Only the first entry of RecVRangeListData has its edit flag refreshed. It is
                // enabled only when start-detail is ON.
                info.RecVRangeListData[0].ValidateVRangeFlag = info.StartDetailSettingsEnum==RecCommonFlagEnum.ON;

                //編集センサタイプ情報
                info.SelectedRecTCTypeBlockNum = tdData.recTCTypeBlockList.array[chNum].tableData;
                info.SelectedRecTCTypeBlock.RecTCTypeBlock=tdData.recTCTypeBlockList.array[chNum];
                                
                chNum++;
            }

            // Cleared after every channel has been copied.
            IsChSettingsInfo = false;
        }

        //各Ch総合設定内の各エレメントのクラスを初期化（各Ch分）
        private void InitControl(IXDAZOData d,int chnum)
        {
            ChSettingsInfo info = new ChSettingsInfo(d,chnum);
            this.Add(new ChSettingsInfoViewModel(info));            
        }
    }
}
