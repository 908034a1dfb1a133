/*
 * Checks two file-backed paths that need no recorder. Settings handed to
 * EmulatorModel.SetDummyCom0x31 must be read back whole by a newly built MainWindowModel. The unit
 * files in TestEnv's folder must fill the scale screen's unit lists.
 */
using System.Linq;
using IXDAZO.Helper;
using IXDAZO.Model;
using IXDAZO.ViewModel;
using Xunit;

namespace IXDAZO.Tests
{
    /// <summary>
    /// The last-settings file and the unit lists.
    /// </summary>
    public class ModelTests
    {
        public ModelTests()
        {
            // The save folder with the unit and emulator files, set up by TestEnv.
            _ = TestEnv.Folder;
        }

        [Fact]
        public void LastSettingsFileIsReadBackWholeAtTheNextStart()
        {
            IXDAZOData td = new IXDAZOData();
            td.recStartTimeBlock.SetCnvData(1800000000u, 0, 0);
            td.recIntervalBlock.SetCnvData(500);
            td.recAvrIntervalBlock.SetCnvData(100);
            td.recChFlagBlockList.array[2].SetCnvData(RecCommonFlagEnum.ON);
            td.recChNameBlockList.array[1].SetCnvData("Outlet");
            td.warnJudgeBlockList.array[3].recULimitBlock.SetCnvData("2.5");
            td.recScaleBlockList.array[0].recScaleSlopeBlock.SetCnvData("2.5");
            td.unitItemList.array[0].unitItemFileBlock.SetCnvData(new UnitItemString() { UnitItemStr = "mV" });
            td.unitItemList.array[0].unitItemLCDBlock.SetCnvData(UnitItem.CreateUnitItemTables("MV"));
            td.startDetailBlock.SetCnvData(RecCommonFlagEnum.ON);
            // SetDummyCom0x31 stores td as the last settings, and a new MainWindowModel reads them
            // into _td0482Data when it is constructed.
            new EmulatorModel().SetDummyCom0x31(td);

            IXDAZOData back = new MainWindowModel()._td0482Data;

            Assert.Equal(1800000000u, back.recStartTimeBlock.tableData);
            Assert.Equal(500, back.recIntervalBlock.tableData);
            Assert.Equal(100, back.recAvrIntervalBlock.tableData);
            Assert.Equal(RecCommonFlagEnum.ON, back.recChFlagBlockList.array[2].dispData);
            Assert.Equal("Outlet", back.recChNameBlockList.array[1].dispData);
            // The upper limit "2.5" is held as 2500000, the same factor of one million seen in the
            // device round trip.
            Assert.Equal(2500000, back.warnJudgeBlockList.array[3].recULimitBlock.tableData2);
            Assert.Equal(2.5, back.recScaleBlockList.array[0].recScaleSlopeBlock.tableData);
            Assert.Equal("mV", back.unitItemList.array[0].unitItemFileBlock.tableData.UnitItemStr);
            Assert.Equal("MV", back.unitItemList.array[0].unitItemLCDBlock.tableData.ToString());
            Assert.Equal(RecCommonFlagEnum.ON, back.startDetailBlock.dispData);
        }

        [Fact]
        public void UnitFilesLoadIntoTheScaleScreenLists()
        {
            ScaleAllSettingsViewModel vm = new ScaleAllSettingsViewModel(new IXDAZOData());
            UnitSettingsViewModel units = vm.ScaleAllInfoVM[0].UnitSettingsVM;

            // The file list starts with an empty entry and spells the micro unit with μ. The LCD
            // list has no empty entry and uses u.
            Assert.Equal(new[] { "V", "mV", "uV" }, units.UnitItemLCDVM.SrTable_LCD.Select(t => t.ToString()));
            Assert.Equal(new[] { "", "V", "mV", "μV" }, units.SrTable_File.Select(s => s.UnitItemStr));

            IXDAZOData read = new IXDAZOData();
            // An LCD unit block built from a zero-filled buffer of UnitHeaderSize bytes must
            // select V, the first LCD entry, after SetToControl.
            read.unitItemList.array[0].unitItemLCDBlock.SetCnvData(UnitItem.CreateHWByteArrayToBuff(new byte[Properties.Settings.Default.UnitHeaderSize]));
            vm.SetToControl(read);
            Assert.Equal("V", vm.ScaleAllInfoVM[0].SelectCombLCDString.ToString());
        }
    }
}
