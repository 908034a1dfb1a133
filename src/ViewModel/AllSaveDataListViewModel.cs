/*
 * A collection of save-data list view models that answers whether any of them has a selected
 * waveform and clears every selection flag. Because it derives from MyObservableCollection,
 * changes are announced on the creating thread's dispatcher.
 */
using System.Windows;
using System.Windows.Threading;
using IXDAZO.Helper;
using IXDAZO;
using IXDAZO.Model;
using IXDAZO.Properties;

namespace IXDAZO.ViewModel
{
    class AllSaveDataListViewModel : MyObservableCollection<SaveDataListViewModel>
    {
        /// <summary>
        /// 保存する波形が選択されているか
        /// </summary>
        /// <returns></returns>
        public bool IsSelectSaveList()
        {
            bool result = false;
            foreach (SaveDataListViewModel listVM in this)
            {
                // Returns true at the first list reporting a selection. An empty collection gives
                // false.
                if (listVM.IsSelectSaveList())
                {
                    result = true;
                    break;
                }
            }

            return result;

        }

        public void ClearSaveListFlag()
        {
            foreach (SaveDataListViewModel listVM in this)
            {
                listVM.ClearSaveListFlag();
            }
        }

        public AllSaveDataListViewModel()
        {
        }
    }
}
