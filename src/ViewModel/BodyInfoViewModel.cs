/*
 * ViewModel - Body Device Information
 *
 */
using System;

using IXDAZO.Model;
using IXDAZO.Properties;
using IXDAZO.MyDebug;


namespace IXDAZO.ViewModel
{
    /// <summary>
    /// Turns a BodyInfoModel into display strings for binding. Every displayed value is a string,
    /// and each property setter decides whether to raise a change notification.
    /// </summary>
    class BodyInfoViewModel : ViewModelBase
    {
        // Field
        private Boolean _selectComFlag = false;
        /// <summary>
        /// The setter for this text raises no change notification, so a bound control only sees a
        /// value that was set before binding read it.
        /// </summary>
        private String _selectComText;
        private int _comNumber;
        /// <summary>
        /// The fields from here to the recording-medium usage are filled by SetToControl, or
        /// cleared to empty strings when it receives null.
        /// </summary>
        private String _serialNumber;      // Serial number
        private String _firmVersion;       // Firmware version
        private String _batteryLevel;      // battery level
        private String _recState;          // Recording condition
        private String _syncState;         // Synchronization state
        private String _recListCount;      // Number of the list of recording (recording data)
        private String _recUseMemString;   // Recording medium (SD card) usage
        /// <summary>
        /// SetToControl never writes this field; it changes only through the BodyType setter.
        /// </summary>
        private String _bodyType;          // Body type

        #region instantiates and initial processing
        public BodyInfoViewModel()
        {
        }
        #endregion

        #region Field
        /// <summary>
        /// The getter is plain.
        /// </summary>
        public Boolean SelectComFlag
        {
            get { return _selectComFlag; }
            set
            {
                // The field is written only when the value differs, but the notification below is
                // raised on every assignment, even an unchanged one.
                if (_selectComFlag != value)
                {
                    _selectComFlag = value;
                }
                OnPropertyChanged("SelectComFlag");
            }
        }

        public String SelectComText
        {
            get { return _selectComText; }
            set
            {
                // No OnPropertyChanged call follows, so changes are stored silently.
                if (_selectComText != value)
                {
                    _selectComText = value;
                }
            }
        }

        public int ComNumber
        {
            get { return _comNumber; }
            set
            {
                // Assigning the current value returns early, so a notification fires only on a
                // real change; the string properties below follow the same pattern.
                if (_comNumber != value)
                {
                    _comNumber = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("ComNumber");
            }
        }

        // Serial number
        public String SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("SerialNumber");
            }
        }

        // Firmware version
        public String FirmVersion
        {
            get { return _firmVersion; }
            set
            {
                if (_firmVersion != value)
                {
                    _firmVersion = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("FirmVersion");
            }
        }

        // battery level
        public String BatteryLevel
        {
            get { return _batteryLevel; }
            set
            {
                if (_batteryLevel != value)
                {
                    _batteryLevel = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("BatteryLevel");
            }
        }

        // Recording State
        public String RecState
        {
            get { return _recState; }
            set
            {
                if (_recState != value)
                {
                    _recState = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("RecState");
            }
        }

        // Sinca state
        public String SyncState
        {
            get { return _syncState; }
            set
            {
                if (_syncState != value)
                {
                    _syncState = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("SyncState");
            }
        }

        // Number of the list of recording(recording data)
        public String RecListCount
        {
            get { return _recListCount; }
            set
            {
                if (_recListCount != value)
                {
                    _recListCount = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("RecListCount");
            }
        }

        // (data) Recording medium usage
        public String RecUseMemString
        {
            get { return _recUseMemString; }
            set
            {
                if (_recUseMemString != value)
                {
                    _recUseMemString = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("RecUseMemString");
            }
        }

        // Body type
        public String BodyType
        {
            get { return _bodyType; }
            set
            {
                // Like SelectComFlag, this notifies on every assignment, not only on a change.
                if (_bodyType != value)
                {
                    _bodyType = value;
                }
                OnPropertyChanged("BodyType");
            }
        }
        #endregion

        #region public method
        ///<summary>
        /// Value setting to a control
        ///</summary>
        public void SetToControl(Model.BodyInfoModel bodyInfo)
        {
            // A null model clears every displayed field except BodyType, so the view shows blanks
            // instead of stale device data.
            if (bodyInfo != null)
            {
                // Serial number
                this.SerialNumber = bodyInfo.serialNumberBlock.dispData;
                // Firmware version
                this.FirmVersion = bodyInfo.firmVersionBlock.dispData;
                //  battery level
                this.BatteryLevel = bodyInfo.batteryLevelBlock.RetBtStateString();
                // Recording State
                byte tmpStateVal = bodyInfo.recStateBlock.tableData;
                // Recording state and sync mode are both decoded from the same byte: the low
                // nibble holds the state and the high nibble holds the sync mode.
                this.RecState = RetRecState(tmpStateVal);
                this.SyncState = RetRecSyncState(tmpStateVal);

                // Number of the list of recording(recording data)
                this.RecListCount = bodyInfo.recListCountBlock.dispData;

                //  (data) Recording medium usage
                this.RecUseMemString = bodyInfo.recUseMemByteCountBlock.RecUseMemPerString();
            }
            else
            {
                //	Serial number
                this.SerialNumber = String.Empty;

                //	Firmware version
                this.FirmVersion = String.Empty;

                //	battery level
                this.BatteryLevel = String.Empty;

                // Recording State
                this.RecState = String.Empty;

                // Sinca state
                this.SyncState = String.Empty;

                // Number of the list of recording(recording data)
                this.RecListCount = String.Empty;

                // (data) Recording medium usage
                this.RecUseMemString = String.Empty;
            }
        }
        #endregion

        #region private method
        ///<summary>
        /// Recording State
        ///</summary>
        private String RetRecState(Byte stateVal)
        {
            // Returns an empty string when no known state matches.
            String _retStr = String.Empty;

            // Stopped
            if (stateVal == 0)
            {
                // 0 and 0xFF are checked on the full byte before masking, so these two raw values
                // take priority over any nibble match.
                _retStr = Properties.Resources.RecStop;
            }
            // Recording state is changing
            else if (stateVal == 0xff)
            {
                _retStr = Properties.Resources.ChangingRecState;
            }
            else
            {
                // Keeps only the low four bits; for example 0x12 becomes 0x02. That result is then
                // compared with the configured state codes.
                stateVal &= 0x0f;

                // Stop and reserve-wait form one if chain.
                if (stateVal == Settings.Default.RecState_Sync_Stop)
                {
                    _retStr = IXDAZO.Properties.Resources.RecStop;
                }
                else if (stateVal == Settings.Default.RecState_Sync_ReserveWait)
                {
                    _retStr = Properties.Resources.ReserveWait;
                }

                // This is a separate if chain rather than an else-if, so a match on recording or
                // one-time-full-stop replaces any text chosen by the chain above.
                if (stateVal == Settings.Default.RecState_Sync_Rec)
                {
                    _retStr = IXDAZO.Properties.Resources.Rec;
                }
                else if (stateVal == Settings.Default.RecState_Sync_OneTimeFullStop)
                {
                    _retStr = IXDAZO.Properties.Resources.RecOneTimeFullStop;
                }
            }

            return _retStr;
        }

        ///<summary>
        /// Set the synchronous / asynchronous recording string
        ///</summary>
        private String RetRecSyncState(Byte stateVal)
        {
            // Returns an empty string when the high nibble matches neither configured code.
            String _retStr = String.Empty;

            // Keeps only the high four bits; for example 0x12 becomes 0x10. That result is
            // compared with the sync and async codes from application settings.
            stateVal &= 0xf0;
            if (stateVal == Settings.Default.RecState_Sync)
            {
                _retStr = Properties.Resources.Rec_Sync;
            }
            else if (stateVal == Settings.Default.RecState_Async)
            {
                _retStr = Properties.Resources.Rec_Single;
            }

            return _retStr;

        }
        #endregion

    }
}
