/****************
 * Model
 *      Body Device Information
 ***************/
using IXDAZO.Helper;
using IXDAZO.Func;

namespace IXDAZO.Model
{
    /// <summary>
    /// Class that manages the body device data model
    /// </summary>
    class BodyInfoModel
    {
        // Serial number
        public SerialNumberBlock serialNumberBlock;

        // Firmware version
        public FirmVersionBlock firmVersionBlock;

        // battery level
        public BatteryLevelBlock batteryLevelBlock;

        // Recording State
        public RecStateBlock recStateBlock;

        // Sync State Model
        public RecSyncState recSyncStateBlock;

        // Number of the list of recording(recording data)
        public RecListCountBlock recListCountBlock;

        // (data) Recording medium usage
        public RecUseMemByteCountBlock recUseMemByteCountBlock;

        ///<summary>
        /// Constructor
        ///</summary>
        public BodyInfoModel()
        {
            // Serial number
            this.serialNumberBlock = new SerialNumberBlock();
            // Firmware version
            this.firmVersionBlock = new FirmVersionBlock();
            // battery level
            this.batteryLevelBlock = new BatteryLevelBlock();
            // Recording State
            this.recStateBlock = new RecStateBlock();
            // Sync State Model
            this.recSyncStateBlock = new RecSyncState();
            // Number of the list of recording(recording data)
            this.recListCountBlock = new RecListCountBlock();
            // (data) Recording medium usage
            this.recUseMemByteCountBlock = new RecUseMemByteCountBlock();
        }
    }
}
