/*
 * ViewModel - Warning Judgment Settings
 *
 */

using System;
using System.ComponentModel;
using System.Windows.Input;
using IXDAZO.MyDebug;

using IXDAZO.Model;
using IXDAZO.Func;
using IXDAZO.Helper;
using System.Collections.Generic;
using IXDAZO.Properties;

namespace IXDAZO.ViewModel
{
    /// <summary>
    /// Wraps a WarnSettingsInfoModel for binding. Most properties read and write the model
    /// directly. The view model adds enable and visibility logic, and it tracks whether the three
    /// threshold and span properties are currently valid.
    /// </summary>
    class WarnSettingsInfoViewModel : ViewModelBase , IDataErrorInfo
    {
        // Private members
        private readonly WarnSettingsInfoModel _warnSettingsInfo;

        // The property name and whether the property
        // value is valid dictionary
        private Dictionary<string, bool> validProperties;

        // Field bodies
        private string _warnLTimeStr;
        /// <summary>
        /// Starts as the resource string for invalid data until a value is assigned.
        /// </summary>
        private string _warnUTimeStr = Properties.Resources.Invalid_Data_String;
        private Boolean _warnJudgeSpanStrEnable = false;
        /// <summary>
        /// Controls whether the time-unit mismatch indicator is shown. Its setter forces it to
        /// false while both limit judgments are off.
        /// </summary>
        private Boolean _warnJudgeTime_ValidateVisible = false;

        // Validation of all properties flag
        private Boolean _onePropertiesValid = true;

        /// <summary>
        /// Constructor (the argument of a Model object is referenced)
        /// </summary>
        public WarnSettingsInfoViewModel(WarnSettingsInfoModel warnSettingsInfo)
        {
            // The model is kept by reference, so every setter below writes straight into the
            // caller's model object.
            _warnSettingsInfo = warnSettingsInfo;

            // The validity table must exist before any IDataErrorInfo lookup, because the indexer
            // writes into it.
            InitValidPropertyDic();
        }

        // Number of channels
        public string ChNumStr
        {
            get { return _warnSettingsInfo.ChNumStr; }
            set
            {
                if (_warnSettingsInfo.ChNumStr != value)
                {
                    _warnSettingsInfo.ChNumStr = value;
                    OnPropertyChanged("ChNumStr");
                }
            }
        }

        // Enable monitoring judgment
        public RecCommonFlagEnum WarnMonitorEnum
        {
            get { return _warnSettingsInfo.WarnMonitorEnum; }
            set
            {
                // Turning monitoring off also turns off both limit flags through their setters.
                // Those setters recompute the packed flag byte and the span-enable state. Every
                // dependent string is then re-notified so bound controls re-read and revalidate.
                if (_warnSettingsInfo.WarnMonitorEnum != value)
                {
                    // Set the value
                    _warnSettingsInfo.WarnMonitorEnum = value;

                    // If you disable the monitoring judgment
                    if (_warnSettingsInfo.WarnMonitorEnum == RecCommonFlagEnum.OFF)
                    {
                        // Disable the upper limit judgment
                        RecULimitFlag = RecCommonFlagEnum.OFF;
                        // Disable the lower limit judgment
                        RecLLimitFlag = RecCommonFlagEnum.OFF;
                    }

                    // Notification of property changes
                    OnPropertyChanged("WarnMonitorEnum");
                    // Notification of property changes
                    OnPropertyChanged("RecULimitStr");
                    // Notification of property changes
                    OnPropertyChanged("RecLLimitStr");
                    // Notification of property changes
                    OnPropertyChanged("WarnUTimeStr");
                    // Notification of property changes
                    OnPropertyChanged("WarnLTimeStr");
                    // Notification of property changes
                    OnPropertyChanged("WarnJudgeSpanStr");
                }
            }
        }

        // Valid lower limit judgment
        public RecCommonFlagEnum RecLLimitFlag
        {
            get { return _warnSettingsInfo.RecLLimitFlag; }
            set
            {
                if (_warnSettingsInfo.RecLLimitFlag != value)
                {
                    // The packed byte below is rebuilt from both flags after each change, so it
                    // must be recomputed here and in the upper-flag setter alike.
                    _warnSettingsInfo.RecLLimitFlag = value;

                    // Compounding
                    _warnSettingsInfo.RecULLimitFlag = (byte)(((byte)_warnSettingsInfo.RecULimitFlag << 1) + ((int)_warnSettingsInfo.RecLLimitFlag));

                    // Notification of property changes
                    OnPropertyChanged("RecLLimitFlag");
                    // Notification of property changes
                    OnPropertyChanged("RecLLimitStr");
                    // Notification of property changes
                    OnPropertyChanged("WarnJudgeSpanStr");

                    // Re-evaluates whether the span field is editable now that one limit flag has
                    // changed.
                    SetRecWarnJudgeSpanStrEnable();
                }
            }
        }

        // Lower limit judgment threshold
        public string RecLLimitStr
        {
            get { return _warnSettingsInfo.RecLLimitStr; }
            set
            {
                if (_warnSettingsInfo.RecLLimitStr != value)
                {
                    _warnSettingsInfo.RecLLimitStr = value;
                    OnPropertyChanged("RecLLimitStr");
                }
            }
        }

        // Valid upper limit judgment
        public RecCommonFlagEnum RecULimitFlag
        {
            get { return _warnSettingsInfo.RecULimitFlag; }
            set
            {
                if (_warnSettingsInfo.RecULimitFlag != value)
                {
                    _warnSettingsInfo.RecULimitFlag = value;

                    // Compounding
                    _warnSettingsInfo.RecULLimitFlag = (byte)(((byte)_warnSettingsInfo.RecULimitFlag << 1) + ((int)_warnSettingsInfo.RecLLimitFlag));

                    // Notification of property changes
                    OnPropertyChanged("RecULimitFlag");
                    // Notification of property changes
                    OnPropertyChanged("RecULimitStr");
                    // Notification of property changes
                    OnPropertyChanged("WarnJudgeSpanStr");

                    SetRecWarnJudgeSpanStrEnable();
                }
            }
        }

        // Upper limit judgment threshold
        public string RecULimitStr
        {
            get { return _warnSettingsInfo.RecULimitStr; }
            set
            {
                if (_warnSettingsInfo.RecULimitStr != value)
                {
                    _warnSettingsInfo.RecULimitStr = value;
                    OnPropertyChanged("RecULimitStr");
                }
            }
        }

        // Upper limit judgment time
        public string WarnUTimeStr
        {
            // The field is written only on change, but the notification fires on every assignment.
            get { return _warnUTimeStr; }
            set
            {
                if(_warnUTimeStr != value)
                {
                    _warnUTimeStr = value;
                }
                OnPropertyChanged("WarnUTimeStr");
            }
        }

        // Lower limit judgment time
        public string WarnLTimeStr
        {
            get { return _warnLTimeStr; }
            set
            {
                if (_warnLTimeStr != value)
                {
                    _warnLTimeStr = value;
                }
                OnPropertyChanged("WarnLTimeStr");
            }
        }

        // Monitoring span 
        public string WarnJudgeSpanStr
        {
            get { return _warnSettingsInfo.WarnJudgeSpanStr; }
            set
            {
                if (_warnSettingsInfo.WarnJudgeSpanStr != value)
                {
                    _warnSettingsInfo.WarnJudgeSpanStr = value;

                    // IsAdjustTimeUnit checks the new span text against the current unit. Its
                    // boolean result drives the mismatch indicator, and that indicator is still
                    // forced off while both limits are off.
                    uint warnJudgeTime = 0;
                    this.WarnJudgeTime_ValidateVisible = MyUty.IsAdjustTimeUnit(this.WarnJudgeSpanStr, _warnSettingsInfo.SelectedWarnJudgeTimeUnit, ref warnJudgeTime);

                    // Notification of property changes
                    OnPropertyChanged("WarnJudgeSpanStr");
                }
            }
        }

        // Monitoring span is active
        public Boolean WarnJudgeSpanStrEnable
        {
            get { return _warnJudgeSpanStrEnable; }
            set
            {
                if (_warnJudgeSpanStrEnable != value)
                {
                    _warnJudgeSpanStrEnable = value;
                    // Notification of property changes
                    OnPropertyChanged("WarnJudgeSpanStrEnable");
                }
            }
        }

        // List of monitoring span time unit
        public MyObservableCollection<string> WarnJudgeTimeUnit
        {
            get { return _warnSettingsInfo.WarnJudgeTimeUnit; }
            set
            {
                if (_warnSettingsInfo.WarnJudgeTimeUnit != value)
                {
                    _warnSettingsInfo.WarnJudgeTimeUnit = value;
                    // Notification of data binding target
                    OnPropertyChanged("WarnJudgeTimeUnit");
                }
            }
        }

        // Selection list monitoring span the current value of the time unit
        public string SelectedWarnJudgeTimeUnit
        {
            get { return _warnSettingsInfo.SelectedWarnJudgeTimeUnit; }
            set
            {
                if (_warnSettingsInfo.SelectedWarnJudgeTimeUnit != value)
                {
                    // Set the value
                    String newVal = "";
                    // The conversion must run before the unit is stored, because it needs the old
                    // unit to rescale the span text into the new one. The converted text comes
                    // back through newVal.
                    this.WarnJudgeTime_ValidateVisible = MyUty.SetChangedUnitStr(_warnSettingsInfo.SelectedWarnJudgeTimeUnit, value, this.WarnJudgeSpanStr, out newVal);
                    
                    // Set the value
                    _warnSettingsInfo.SelectedWarnJudgeTimeUnit = value;

                    // Assigning through the property, not the model field, reruns the span check
                    // and raises its notification.
                    WarnJudgeSpanStr = newVal;
                }
                else
                {
                    // An unchanged unit returns early, with no conversion and no notification.
                    return;
                }

                // Notification of data binding target
                OnPropertyChanged("SelectedWarnJudgeTimeUnit");
            }
        }

        // Valid the discrepancy of thm scal warning time unit
        public Boolean WarnJudgeTime_ValidateVisible
        {
            get { return _warnJudgeTime_ValidateVisible; }
            set
            {
                if (_warnJudgeTime_ValidateVisible != value)
                {
                    // A requested true is stored only when at least one limit judgment is on;
                    // otherwise false is stored. The change test above compares the requested
                    // value, not the stored one.
                    _warnJudgeTime_ValidateVisible = (this.RecULimitFlag == RecCommonFlagEnum.ON || this.RecLLimitFlag == RecCommonFlagEnum.ON) ? value : false;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("WarnJudgeTime_ValidateVisible");
            }
        }

        // Making monitoring span an editable state
        public void SetRecWarnJudgeSpanStrEnable()
        {
            // Both branches leave the span field disabled when neither limit is on. Inside the
            // first branch, the second test compares the flags' numeric values with 0.
            if (_warnSettingsInfo.RecLLimitFlag == RecCommonFlagEnum.ON || _warnSettingsInfo.RecULimitFlag == RecCommonFlagEnum.ON)
            {
                WarnJudgeSpanStrEnable = !(_warnSettingsInfo.RecULimitFlag == 0 && _warnSettingsInfo.RecLLimitFlag == 0);
            }
            else
            {
                WarnJudgeSpanStrEnable = false;
            }
        }

        // Get the monitoring span (added time unit)
        private string MakeWarnJudgeSpanStrWithTimeUnit(String val)
        {
            // Converts span text into milliseconds for the selected unit. For example, "5" with
            // seconds selected gives "5000" and "2" with minutes gives "120000". Text that does
            // not parse as uint yields "0", and an unrecognized unit leaves the number unscaled.
            uint tmpVal = 0;

            if (uint.TryParse(val, out tmpVal))
            {
                // If it is milliseconds
                if (SelectedWarnJudgeTimeUnit == Properties.Resources.TimeMiliSec)
                {
                    tmpVal *= 1;
                }
                // If it is seconds
                else if (SelectedWarnJudgeTimeUnit == Properties.Resources.TimeSec)
                {
                    // Unless overflow checking is enabled, a product beyond the uint range wraps
                    // around instead of throwing.
                    tmpVal *= 1000;
                }
                // If it is minutes
                else if (SelectedWarnJudgeTimeUnit == Properties.Resources.TimeMin)
                {
                    tmpVal *= 60000;
                }
                // If it is hours
                else if (SelectedWarnJudgeTimeUnit == Properties.Resources.TimeHour)
                {
                    tmpVal *= 3600000;
                }
            }

            return tmpVal.ToString();
        }

        #region Verification
        private void InitValidPropertyDic()
        {
            // All three entries start as false, so OnePropertiesValid goes false the first time
            // ValidateProperties runs and stays false until each property has passed validation.
            // Lookups for other property names add their own entries through the indexer
            // assignment.
            validProperties = new Dictionary<string, bool>();
            validProperties.Add("RecULimitStr", false);
            validProperties.Add("RecLLimitStr", false);
            validProperties.Add("WarnJudgeSpanStr", false);
        }

        // If all properties are valid
        public bool OnePropertiesValid
        {
            get { return _onePropertiesValid; }
            set
            {
                // The model's full validation must return no messages before any true value is
                // accepted. If it returns messages, false is stored and notified whatever value
                // was assigned.
                if (_warnSettingsInfo.ValidateAll().Length == 0)
                {
                    if (_onePropertiesValid != value)
                    {
                        _onePropertiesValid = value;
                        OnPropertyChanged("OnePropertiesValid");
                    }
                }
                else
                {
                    _onePropertiesValid = false;
                    OnPropertyChanged("OnePropertiesValid");
                }
            }
        }

        // error
        string IDataErrorInfo.this[string propertyName]
        {
            // Binding validation that goes through the IDataErrorInfo interface reaches this
            // explicit indexer. It reads the model's error for the property, records whether that
            // property passes, recomputes the overall flag, then returns the error unchanged.
            get
            {
                String error = ((IDataErrorInfo)_warnSettingsInfo)[propertyName];
                validProperties[propertyName] = ImpValidProperties(error, propertyName);
                ValidateProperties();

                // Command execution availability state is re-asked
                CommandManager.InvalidateRequerySuggested();

                return error;
            }
        }
        public string Error
        {
            // Returns null, so no object-level error is reported.
            get { return null; }
        }
        /// <summary>
        /// This public indexer is reached only by direct calls on the class. It forwards to the
        /// model without updating the validity table.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = ((IDataErrorInfo)_warnSettingsInfo)[columnName];
                // Command execution availability state is re-asked
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                return result;
            }
        }

        // call me when a verification took place
        private void ValidateProperties()
        {
            // The first false entry sets the overall flag to false and stops. Only a table with
            // every entry true sets it to true.
            foreach (bool valid in validProperties.Values)
            {
                if (!valid)
                {
                    // If you are here, still you have to validate the properties
                    OnePropertiesValid = false;
                    return;
                }
            }
            // If you are here, it means that all properties are valid
            OnePropertiesValid = true;
        }

        // If the property value is ok
        private bool ImpValidProperties(string error,string propertyName)
        {
            // Property names not handled below count as valid.
            bool ret = true;

            if (propertyName == "RecULimitStr")
            {
                // A limit threshold's error counts only while that limit judgment is on, so an
                // invalid value in a disabled field does not block the form.
                if (this.RecULimitFlag == RecCommonFlagEnum.ON)
                {
                    ret = String.IsNullOrEmpty(error);
                }
            }
            else if (propertyName == "RecLLimitStr")
            {
                if (this.RecLLimitFlag == RecCommonFlagEnum.ON)
                {
                    ret = String.IsNullOrEmpty(error);
                }
            }
            else if (propertyName == "WarnJudgeSpanStr")
            {
                if (String.IsNullOrEmpty(error))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                    // A span error also hides the unit-mismatch indicator.
                    this.WarnJudgeTime_ValidateVisible = false;
                }
            }
            else if (propertyName == "AllLimitBlock")
            {
                // This name is checked unconditionally against the model's error for it.
                ret = String.IsNullOrEmpty(error);
            }

            return ret;
        }
        #endregion
    }
}
