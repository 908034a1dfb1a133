using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using IXDAZO.Func;
using IXDAZO.Model;
using IXDAZO.Properties;
using IXDAZO.ViewModel;
using Xunit;

// The recorder stand-in keeps its state per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IXDAZO.Tests
{
    /// <summary>
    /// The program's save folder in a temporary folder, with the unit and emulator files copied
    /// into it as MainWindowViewModel does at start, and the simulated recorders on COM1 (V) and
    /// COM2 (TC).
    /// </summary>
    static class TestEnv
    {
        public const ushort PortV = 1;
        public const ushort PortTC = 2;

        static TestEnv()
        {
            Environment.SetEnvironmentVariable("TDMCR4VCOM_DEVICES", "1:V,2:TC");
            string folder = Path.Combine(Path.GetTempPath(), "IXDAZO.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string exeFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            foreach (string name in new[] { Resources.UnitItemLCDName, Resources.UnitItemFileName, Resources.UnitItemLCDDefName, Resources.EmuDataFileName })
            {
                File.Copy(Path.Combine(exeFolder, name), Path.Combine(folder, name));
            }
            FileData.mySaveFolder = folder;
        }

        public static string Folder
        {
            get { return FileData.mySaveFolder; }
        }

        /// <summary>
        /// A CommunicateDataModel wired as MainWindowViewModel.CreateViewModel wires it, talking to
        /// the recorder on the given port with the serial InitDLL would find there; the recorder is
        /// stopped, empty and at its defaults.
        /// </summary>
        public static CommunicateDataModel Connect(ushort port)
        {
            uint serial = 0;
            ushort devCode = 0;
            Assert.Equal(0, MCR4V_CS.TdMCR4VCom_GetConctDevice(port, ref serial, ref devCode));
            MCR4V_CS.TdMCR4VCom_SyncRecStop(serial, 5000);
            MCR4V_CS.TdMCR4VCom_RecStop(serial, 5000);
            Assert.Equal(0, MCR4V_CS.TdMCR4VCom_DeleteRecData(serial, 0));
            Assert.Equal(0, MCR4V_CS.TdMCR4VCom_ResetFuctory(serial, 1));
            MCR4V_CS.TdMCR4VCom_AssignSlave(serial, 1, 0, 300);
            MCR4V_CS.TdMCR4VCom_SyncRecStop(serial, 5000);
            MCR4V_CS.TdMCR4VCom_AssignSlave(serial, 0, 0, 300);

            CommunicateDataModel dm = new CommunicateDataModel(new IXDAZOData());
            dm.comInfo.comNum = port;
            dm.comInfo.serialNum = serial;
            dm.AllSaveDataListVM = new AllSaveDataListViewModel();
            for (int i = 0; i < Settings.Default.MaxSlaveConnectCount; i++)
            {
                dm.AllSaveDataListVM.Add(new SaveDataListViewModel());
            }
            dm.SelectSaveDataListVM = new SaveDataListViewModel();
            dm.AllCOMBodyListVM = new AllCOMBodyListViewModel(null);
            dm.AllBodyInfoVM = new AllBodyInfoViewModel();
            return dm;
        }

        /// <summary>
        /// Starts a recording through MCR4V_CS with the current settings, the given interval and
        /// wait before the first sample.
        /// </summary>
        public static void StartRecording(uint serial, int intervalMs, uint waitSec)
        {
            byte[] table = new byte[Settings.Default.MaxTableByteCount];
            Assert.Equal(0, MCR4V_CS.TdMCR4VCom_GetDataHeader(serial, 0, table));
            BitConverter.GetBytes(waitSec).CopyTo(table, 8);
            BitConverter.GetBytes(intervalMs).CopyTo(table, 12);
            Assert.Equal(0, MCR4V_CS.TdMCR4VCom_RecStart(serial, table, Settings.Default.MaxHeaderSize));
        }

        /// <summary>
        /// Runs a command the way Communicate's worker does, on the given worker or a new one, and
        /// returns its result list.
        /// </summary>
        public static ArrayList Run(ComMethod method, object setData, out int errCode, BackgroundWorker bw = null)
        {
            object getData = new ArrayList();
            errCode = 0;
            bw = bw ?? new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            method(setData, ref getData, ref errCode, bw);
            return (ArrayList)getData;
        }
    }
}
