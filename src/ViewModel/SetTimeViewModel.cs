/*
 * Handles the time-setting screen. The kind, the milliseconds text and all validation pass
 * straight through to SetTimeModel, while the chosen date and time live in this view model.
 * RetSendTime combines them into the time sent to the unit.
 */
using System;
using System.ComponentModel;
using IXDAZO.Helper;
using IXDAZO.Model;

namespace IXDAZO.ViewModel
{
    /// <summary>
    /// 時刻設定。パソコンの時刻(Auto)か、画面で指定した時刻とミリ秒(Man)を本機に送る。
    /// ミリ秒の入力チェックはモデル(SetTimeModel)のもの。
    /// </summary>
    class SetTimeViewModel : ViewModelBase, IDataErrorInfo
    {
        private readonly SetTimeModel _model;
        private DateTime _setTime;

        public SetTimeViewModel(SetTimeModel m)
        {
            _model = m;
            // Starts at the current time, so Man mode already holds a date before the user picks
            // one.
            _setTime = Func.MyUty.MyDateTimeNow();
        }

        public SetTimeKindEnum SetTimeKindFlag
        {
            get { return _model.SetTimeKindFlag; }
            set
            {
                if (_model.SetTimeKindFlag == value)
                    return;
                _model.SetTimeKindFlag = value;
                OnPropertyChanged("SetTimeKindFlag");
                // ミリ秒はManのときだけチェックされる
                OnPropertyChanged("TimeMsec");
            }
        }

        /// <summary>指定した時刻のミリ秒</summary>
        public string TimeMsec
        {
            get { return _model.TimeMsec; }
            set
            {
                if (_model.TimeMsec == value)
                    return;
                _model.TimeMsec = value;
                OnPropertyChanged("TimeMsec");
            }
        }

        public string Error
        {
            get { return _model.Error; }
        }

        public string this[string propertyName]
        {
            get { return _model[propertyName]; }
        }

        /// <summary>指定した時刻</summary>
        public DateTime? SetTime
        {
            get { return _setTime; }
            set
            {
                // A null from a cleared picker is ignored, and the previous time is kept.
                if (!value.HasValue || _setTime == value.Value)
                    return;
                _setTime = value.Value;
                OnPropertyChanged("SetTime");
            }
        }

        /// <summary>
        /// 送る時刻。Autoはパソコンの現在時刻、Manは指定した時刻の秒までにTimeMsecのミリ秒を足したもの。
        /// </summary>
        public DateTime RetSendTime()
        {
            if (SetTimeKindFlag == SetTimeKindEnum.Auto)
            {
                return Func.MyUty.MyDateTimeNow();
            }
            int msec;
            // When parsing fails, msec stays 0, so blank or non-numeric text sends the time in
            // whole seconds.
            int.TryParse(_model.TimeMsec, out msec);
            // Replaces the milliseconds. 12:00:05.300 with "250" adds 250 - 300 = -50, giving
            // 12:00:05.250. A value above 999 carries over, so "1500" gives 12:00:06.500.
            return _setTime.AddMilliseconds(msec - _setTime.Millisecond);
        }
    }
}
