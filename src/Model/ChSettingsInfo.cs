/*
 * Keeps one recorder channel's editable settings, copies each accepted change into the shared
 * IXDAZOData, and validates the name and range choice for WPF bindings through IDataErrorInfo. A
 * setter writes only when the new value differs from the cached field. Because of this, a value
 * equal to the field's default, such as OFF for the flag, is not written on its first assignment.
 * Per-channel values go into list arrays at index _chnum. The start-detail flag and the resolution
 * go into single blocks shared by every channel's instance, so the last write wins. The range and
 * thermocouple indexes must be set before their view models.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;

using IXDAZO.ViewModel;
using IXDAZO.Model;
using IXDAZO.Helper;
using IXDAZO.Properties;

namespace IXDAZO.Model
{
    /// <summary>
    /// One channel's settings as shown in the editor; every setter that changes a value also writes
    /// it into the matching block of the shared IXDAZOData for channel _chnum.
    /// </summary>
    class ChSettingsInfo : IDataErrorInfo
    {
        IXDAZOData       _tdData;
        int               _chnum;

        RecCommonFlagEnum _recChFlagEnum;
        string            _recChNameStr;
        RecCommonFlagEnum _startDetailSettingsEnum;

        /// <summary>
        /// Starts as a default view model, so the getter has a value before the view selects a
        /// range; the setter also ignores null.
        /// </summary>
        RecVRangeViewModel _selectedRecVRangeBlock = new RecVRangeViewModel(new RecVRangeBlock(), RecCommonFlagEnum.ON);

        /// <summary>
        /// Only read when SelectedRecVRangeBlock is set; its own setter never touches _tdData.
        /// </summary>
        int                _selectedRecVRangeBlockNum;
        int                _selectedRecTCTypeBlockNum;

        RecTCTypeViewModel _selectedRecTCTypeBlock = new RecTCTypeViewModel(new RecTCTypeBlock());

        RecResolutionEnum _recResolutionEnum;

        /// <summary>
        /// chnum must be a valid index into the per-channel arrays in tdData that the setters write
        /// to.
        /// </summary>
        public ChSettingsInfo(IXDAZOData tdData, int chnum)
        {
            _tdData = tdData;
            _chnum  = chnum;
        }

        /// <summary>
        /// Display-only, like IsSelected: neither is written to _tdData.
        /// </summary>
        public string ChNumStr { get; set; }

        public bool IsSelected { get; set; }

        public RecCommonFlagEnum RecChFlagEnum
        {
            get
            {
                return _recChFlagEnum;
            }

            set
            {
                if (_recChFlagEnum != value)
                {
                    _recChFlagEnum = value;
                    _tdData.recChFlagBlockList.array[_chnum].SetCnvData(value);
                }
            }
        }

        public string RecChNameStr
        {
            get
            {
                return _recChNameStr;
            }

            set
            {
                if (_recChNameStr != value)
                {
                    _recChNameStr = value;
                    _tdData.recChNameBlockList.array[_chnum].SetCnvData(value);
                }
            }
        }

        public RecCommonFlagEnum StartDetailSettingsEnum
        {
            get
            {
                return _startDetailSettingsEnum;
            }

            set
            {
                if (_startDetailSettingsEnum != value)
                {
                    _startDetailSettingsEnum = value;
                    // Goes to one block shared by all channels, not to an entry for _chnum.
                    _tdData.startDetailBlock.SetCnvData(value);
                }
            }
        }

        public int SelectedRecVRangeBlockNum
        {
            get
            {
                return _selectedRecVRangeBlockNum;
            }

            set
            {
                if (_selectedRecVRangeBlockNum != value)
                {
                    _selectedRecVRangeBlockNum = value;
                }
            }

        }

        public RecVRangeViewModel SelectedRecVRangeBlock
        {
            get
            {
                return _selectedRecVRangeBlock;
            }

            set
            {
                // A write happens only when a different view model is assigned; changing only the
                // index leaves _tdData as it was.
                if (_selectedRecVRangeBlock != value)
                {
                    if (value != null)
                    {
                        _selectedRecVRangeBlock = value;
                        String str;
                        // The stored index chooses the text, not the passed view model. For
                        // example, index 2 writes RecVRangeDef._1p5V, and any index outside 0 to 4
                        // falls back to _24V. If the view model is assigned before the index, the
                        // previous index is used.
                        switch (_selectedRecVRangeBlockNum)
                        {
                            case 0: str = RecVRangeDef.Auto;
                                break;
                            case 1: str = RecVRangeDef._300mV;
                                break;
                            case 2: str = RecVRangeDef._1p5V;
                                break;
                            case 3: str = RecVRangeDef._6V;
                                break;
                            case 4: str = RecVRangeDef._24V;
                                break;
                            default: str = RecVRangeDef._24V;
                                break;
                        }

                        _tdData.recVRangeBlockList.array[_chnum].SetCnvData(str);
                    }
                }
            }
        }


        public int SelectedRecTCTypeBlockNum
        {
            get
            {
                return _selectedRecTCTypeBlockNum;
            }

            set
            {
                if (_selectedRecTCTypeBlockNum != value)
                {
                    _selectedRecTCTypeBlockNum = value;
                }
            }
        }

        public RecTCTypeViewModel SelectedRecTCTypeBlock
        {
            get
            {
                return _selectedRecTCTypeBlock;
            }

            set
            {
                if (_selectedRecTCTypeBlock != value)
                {
                    if (value != null)
                    {
                        _selectedRecTCTypeBlock = value;

                        String str;
                        // Writes the enum member name: index 3 gives "S", and an index outside 0
                        // to 4 writes "K".
                        switch (_selectedRecTCTypeBlockNum)
                        {
                            case (int)ThermoCoupleTypeEnum.K: str = ThermoCoupleTypeEnum.K.ToString();
                                break;
                            case (int)ThermoCoupleTypeEnum.J: str = ThermoCoupleTypeEnum.J.ToString();
                                break;
                            case (int)ThermoCoupleTypeEnum.T: str = ThermoCoupleTypeEnum.T.ToString();
                                break;
                            case (int)ThermoCoupleTypeEnum.S: str = ThermoCoupleTypeEnum.S.ToString();
                                break;
                            case (int)ThermoCoupleTypeEnum.R: str = ThermoCoupleTypeEnum.R.ToString();
                                break;
                            default: str = ThermoCoupleTypeEnum.K.ToString();
                                break;
                        }

                        _tdData.recTCTypeBlockList.array[_chnum].SetCnvData(str);
                    }
                }
            }
        }


        public RecResolutionEnum RecResolutionEnum
        {
            get
            {
                return _recResolutionEnum;
            }

            set
            {
                if (_recResolutionEnum != value)
                {
                    _recResolutionEnum = value;
                    // Shared block again: every channel's instance writes the same resolution.
                    _tdData.recResolutionBlock.SetCnvData(value);
                }
            }
        }

        #region IDataErrorInfo Members
        public string Error
        {
            // No object-level error; problems are reported only through the per-property indexer.
            get { return null; }
        }

        /// <summary>
        /// An empty string means no error. Any property name not listed here throws, so only these
        /// three names may be validated through bindings.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string error = null;

                // property name
                switch (propertyName)
                {
                    case "RecChNameStr":
                        {
                            error = ValidateName();
                            break;
                        }
                    case "SelectedRecVRangeBlockNum":
                        {
                            error = ValidateName_IntData();
                            break;
                        }
                    case "SelectedRecTCTypeBlockNum":
                        {
                            // The thermocouple index is not checked.
                            error = string.Empty;
                            break;
                        }
                    default:
                        throw new ApplicationException("Unknown Property");
                }

                return error;
            }
        }

        private string ValidateName()
        {
            // A null or empty name passes.
            if (!string.IsNullOrEmpty(this.RecChNameStr))
            {
                // Length is counted in Shift_JIS bytes, not characters. Five full-width characters
                // take ten bytes, so such a name fails when MaxChNameLen is below ten.
                Encoding sjisEnc = Encoding.GetEncoding("Shift_JIS");
                byte[]   byt     = sjisEnc.GetBytes(this.RecChNameStr);

                if (byt.Length > Settings.Default.MaxChNameLen)
                {
                    return string.Format(Messages.Warn_Max_ChName_Mes, Settings.Default.MaxChNameLen);
                }
            }

            return string.Empty;
        }

        private string ValidateName_IntData()
        {

            // Index 0 maps to RecVRangeDef.Auto in the setter, so the Auto range is refused while
            // the start-detail flag is OFF.
            if ((this.StartDetailSettingsEnum == RecCommonFlagEnum.OFF) &&  (this.SelectedRecVRangeBlockNum == 0))
            {
                return Messages.Warn_VoltRange;
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
