/*
 * xUnit tests pin down the selection rules of save-data lists and unit body lists. Lists builds a
 * fixed two-list fixture that the first test checks and clears, while the other tests build their
 * own models. Each test sets flags and asserts how IsSelectSaveList, ClearSaveListFlag,
 * IsStopCrtData and IsSelectHW respond.
 */
using System;
using System.Collections;
using IXDAZO.Helper;
using IXDAZO.Model;
using IXDAZO.ViewModel;
using Xunit;

namespace IXDAZO.Tests
{
    /// <summary>
    /// The save-list rules the download and delete jobs rest on.
    /// </summary>
    public class SaveListTests
    {
        private static AllSaveDataListViewModel Lists()
        {
            AllSaveDataListViewModel all = new AllSaveDataListViewModel();
            for (int list = 0; list < 2; list++)
            {
                SaveDataListViewModel vm = new SaveDataListViewModel();
                // Rows are added in descending order, so index 0 holds SaveDataNumber 2 and index
                // 2 holds 0; list indexes and save numbers differ.
                for (int i = 2; i >= 0; i--)
                {
                    vm.SaveDataLists.Add(new SaveDataListModel() { SaveDataNumber = i });
                }
                all.Add(vm);
            }
            return all;
        }

        [Fact]
        public void ACheckedRowSelectsTheListAndClearingUnchecksEveryRow()
        {
            AllSaveDataListViewModel all = Lists();
            Assert.False(all.IsSelectSaveList());

            // Checks the first row of the second list (SaveDataNumber 2), so only that list and
            // the whole collection report a selection.
            all[1].SaveDataLists[0].ChkFlag = RecCommonFlagEnum.ON;
            Assert.False(all[0].IsSelectSaveList());
            Assert.True(all[1].IsSelectSaveList());
            Assert.True(all.IsSelectSaveList());

            // A checked row in the other list shows that clearing must reset rows in every list,
            // not just the one last changed.
            all[0].SaveDataLists[2].ChkFlag = RecCommonFlagEnum.ON;
            all.ClearSaveListFlag();
            Assert.False(all.IsSelectSaveList());
        }

        [Fact]
        public void OnlyTheCurrentRowWithoutDataIsStoppedCurrentData()
        {
            // Each case flips one condition, so a row stops current data only when its number is 0
            // and it has no data.
            Assert.True(new SaveDataListModel() { SaveDataNumber = 0, CrtDataExistFlag = false }.IsStopCrtData());
            Assert.False(new SaveDataListModel() { SaveDataNumber = 0, CrtDataExistFlag = true }.IsStopCrtData());
            Assert.False(new SaveDataListModel() { SaveDataNumber = 1, CrtDataExistFlag = false }.IsStopCrtData());
        }

        [Fact]
        public void BodyListKnowsWhenAUnitIsSelected()
        {
            AllCOMBodyListViewModel bodies = new AllCOMBodyListViewModel(null);
            // With no units added, the list still counts as having a selection.
            Assert.True(bodies.IsSelectHW());

            bodies.AddComBodyList(new COMBodyListViewModel(0, 0x1234) { IsSaveDataFlag = false });
            bodies.AddComBodyList(new COMBodyListViewModel(1, 0x1235) { IsSaveDataFlag = false });
            // Two units whose IsSaveDataFlag is false give no selection and no selection string.
            Assert.False(bodies.IsSelectHW());
            Assert.Null(bodies.SelectCOMBodyListString);

            // One flagged unit is enough to count as a selection.
            bodies.ComBodyList[1].IsSaveDataFlag = true;
            Assert.True(bodies.IsSelectHW());
        }
    }
}
