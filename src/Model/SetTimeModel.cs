/*
 * Holds the time-setting choice and a millisecond text entry, and reports validation errors for
 * that entry through IDataErrorInfo. The constructor starts the entry at "0" and RecStartTime at
 * the current time from MyUty.MyDateTimeUtcNow.
 */
using System;
using IXDAZO.Helper;
using System.ComponentModel;
using System.Windows;
using IXDAZO.Func;

namespace IXDAZO.Model
{
    class SetTimeModel : IDataErrorInfo
    {
        private SetTimeKindEnum _setTimeKindFlag;
        public SetTimeKindEnum SetTimeKindFlag {
            get { return _setTimeKindFlag; }
            set
            {
                // The value is assigned only when it changes, and no change notification is
                // raised, because the class implements only IDataErrorInfo.
                if (this._setTimeKindFlag != value)
                {
                    this._setTimeKindFlag = value;
                }
            }
        }

        private string _timeMsec;
        public string TimeMsec {
            get { return this._timeMsec; }
            set
            {
                if (this._timeMsec != value)
                {
                    this._timeMsec = value;
                }
            }
        }
		public DateTime RecStartTime{get;set;}		//計測ｽﾀｰﾄ時刻表示処理で使用
       
        public SetTimeModel ()
        {
            TimeMsec = "0";
            this.RecStartTime = MyUty.MyDateTimeUtcNow();
        }

		#region IDataErrorInfo メンバ

        public string Error {
            get {
                //IDataErrorInfoでは使用されない
                return null;
            }
        }

        /// <summary>
        /// WPF binding validation calls this indexer with a property name; only "TimeMsec" is
        /// handled, and any other name throws ApplicationException.
        /// </summary>
        public string this [string propertyName] {
            get
            {
                string result = null;

                switch (propertyName)
                {
                    case "TimeMsec":
                        result = this.ValidateTimeMsec();
                        break;
                    default:
                        throw new ApplicationException("Unknown Property");
                }

                return result;
            }
        }

        private string ValidateTimeMsec ()
        {
            // Only manual mode is checked, and in any other mode every input passes. For example,
            // "12a" fails, while "-5" passes because int.TryParse accepts a sign.
            if (this.SetTimeKindFlag == SetTimeKindEnum.Man)
            {
                // 日付記録のNULLチェック
                if (string.IsNullOrEmpty(TimeMsec))
                {
                    return IXDAZO.Properties.Messages.Error_Input;
                }
                
                // 数値
                int intTime = 0;
                if (TimeMsec.Length > 0
                    && int.TryParse(TimeMsec, out intTime))
                {
                    ;
                }
                else
                {
                    return IXDAZO.Properties.Messages.Error_Input;
                }
            }
            // An empty string tells the binding there is no error.
            return string.Empty;
        }

		#endregion

    }
}
