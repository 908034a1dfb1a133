using System;
using IXDAZO.Helper;
using IXDAZO.Model;

namespace IXDAZO.ViewModel
{
    /// <summary>
    /// 時刻設定。パソコンの時刻(Auto)か、画面で指定した時刻(Man)を本機に送る。
    /// </summary>
    class SetTimeViewModel : ViewModelBase
    {
        private readonly SetTimeModel _model;
        private DateTime _setTime;

        public SetTimeViewModel(SetTimeModel m)
        {
            _model = m;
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
            }
        }

        /// <summary>指定した時刻</summary>
        public DateTime? SetTime
        {
            get { return _setTime; }
            set
            {
                if (!value.HasValue || _setTime == value.Value)
                    return;
                _setTime = value.Value;
                OnPropertyChanged("SetTime");
            }
        }

        /// <summary>
        /// 送る時刻。Autoはパソコンの現在時刻、Manは指定した時刻。
        /// </summary>
        public DateTime RetSendTime()
        {
            if (SetTimeKindFlag == SetTimeKindEnum.Auto)
            {
                return Func.MyUty.MyDateTimeNow();
            }
            return _setTime;
        }
    }
}
