/*
 * Holds the recorder tab's basic settings as editable values, passes some of them into the shared
 * data object when they change, and validates them through IDataErrorInfo. The indexer maps each
 * bound property name to a check, where null or an empty string means no error and an unknown name
 * throws. Several checks depend on other properties: the end time and volt level are only checked
 * while the end trigger flag is ON. The update period check reads the channel flag and range lists
 * from the data object, and along the way it refreshes the ExistAutoRange monitor value.
 */
using System;
using System.ComponentModel;
using IXDAZO.Func;
using IXDAZO.Helper;
using IXDAZO.Properties;
using IXDAZO.ViewModel;

namespace IXDAZO.Model
{
    /// <summary>
    /// レコーダーデータモデルクラス
    /// </summary>
    class Table1Model : IDataErrorInfo
    {
        #region 保持データ

        /// <summary>データテーブル情報</summary>
        public IXDAZOData tdData;

        //-- レコーダータブ

        /// <summary>基本設定：オートキーロック時間指定(入力)</summary>
        private RecCommonFlagEnum _recAutoKeyLockEnum;
        /// <summary>基本設定：オートキーロック時間指定(時間)</summary>
        private String _recAutoKeyLockToTimeStr;

        /// <summary>基本設定：キーロック</summary>
        private RecCommonFlagEnum _recKeyLockEnum;

        /// <summary>基本設定-終了条件-重ね撮り終了: OFF=通常終了, ON=終了トリガ</summary>
        private RecCommonFlagEnum _recEndTrigger_Flag;
        /// <summary>基本設定-終了条件: 時間(数値)</summary>
        private String _recEndTrigger_EndToTimeStr;
        /// <summary>基本設定-終了条件: 単位</summary>
        private RecEndTrigger_Unit_Enum _recEndTrigger_TimeUnitIndex;
        /// <summary>基本設定-終了条件-終了トリガ: レベル(数値)</summary>
        private String _recEndTrigger_VoltLevelStr;
        /// <summary>基本設定-終了条件-終了トリガ: レベル単位</summary>
        private RecEndTrigger_VoltLevelIndex_Enum _recEndTrigger_VoltLevelIndex;

        /// <summary>基本設定-プレヒートタイム: OFF=OFF, ON=ON</summary>
        private RecCommonFlagEnum _recPreheatEnum;
        /// <summary>基本設定-プレヒートタイム: プレヒート時間(秒)</summary>
        private String _preheatTimeStr;

        /// <summary>基本設定-Startボタン設定: 詳細設定 OFF=OFF, ON=ON</summary>
        private RecCommonFlagEnum _startDetailSettingsEnum;

        /// <summary>基本設定-Startボタン設定: 周波数カット 50Hz=OFF, 60Hz=ON</summary>
        private RecCommonFlagEnum _recFreqFilterEnum;

        /// <summary>基本設定-Startボタン設定: データ更新周期リスト</summary>
        private RecIntervalViewModel _selectRecInterval;

        /// <summary>基本設定-Startボタン設定: 温度計測: 前回使用した更新周期プロパティ</summary>
        private RecIntervalViewModel _selectRecIntervalTC;

        //-- 波形観測チャンネルデータタブ

        /// <summary>波形観測チャンネルデータ: 自動レンジモニタ(Y:自動レンジ有, N:自動レンジ無)</summary>
        private bool _existAutoRange;

        #endregion

        #region 生成、破棄

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Table1Model(IXDAZOData d)
        {
            // Setters below write into blocks of this object, and the interval checks read its
            // channel flag and range lists, so it must be set before either is used.
            this.tdData = d;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// Stored only here; ValidateName reads it to decide whether the auto key lock time has to
        /// be checked at all.
        /// </summary>
        public RecCommonFlagEnum RecAutoKeyLockEnum
        {
            get { return this._recAutoKeyLockEnum; }
            set
            {
                if (this._recAutoKeyLockEnum != value) {
                    this._recAutoKeyLockEnum = value;
                }
            }
        }

        /// <summary>
        /// Kept as text so the check can report non-numeric input; this setter does not write it to
        /// the data object.
        /// </summary>
        public String RecAutoKeyLockToTimeStr
        {
            get { return this._recAutoKeyLockToTimeStr; }
            set
            {
                if (this._recAutoKeyLockToTimeStr != value)
                {
                    this._recAutoKeyLockToTimeStr = value;
                }
            }
        }

        /// <summary>
        /// Stored only here; no check in this class reads it.
        /// </summary>
        public RecCommonFlagEnum RecKeyLockEnum
        {
            get { return this._recKeyLockEnum; }
            set
            {
                if (this._recKeyLockEnum != value) {
                    this._recKeyLockEnum = value;
                }
            }
        }

        /// <summary>
        /// Turns the end condition checks on: ValidateEndTriggerTime and ValidateVoltLevel both
        /// report no error while this is not ON.
        /// </summary>
        public RecCommonFlagEnum RecEndTrigger_Flag
        {
            get { return this._recEndTrigger_Flag; }
            set
            {
                if (this._recEndTrigger_Flag != value) {
                    this._recEndTrigger_Flag = value;
                }
            }
        }

        /// <summary>
        /// The raw text goes to the data object even when it does not parse, because validation
        /// runs separately through the indexer.
        /// </summary>
        public String RecEndTrigger_EndToTimeStr
        {
            get { return this._recEndTrigger_EndToTimeStr; }
            set
            {
                if (this._recEndTrigger_EndToTimeStr != value) {
                    this._recEndTrigger_EndToTimeStr = value;
                    // データリストへは値変更時に保存
                    this.tdData.recEndTriggerBlock_EndToTime.dispData = value;
                }
            }
        }

        /// <summary>
        /// A new unit also shifts the range the time check accepts, since IsEndToTimeLimit converts
        /// the entered number to seconds with this unit.
        /// </summary>
        public RecEndTrigger_Unit_Enum RecEndTrigger_TimeUnitIndex
        {
            get { return this._recEndTrigger_TimeUnitIndex; }
            set
            {
                if (this._recEndTrigger_TimeUnitIndex != value) {
                    this._recEndTrigger_TimeUnitIndex = value;
                    // データリストへは値変更時に保存
                    tdData.recEndTriggerBlock_EndToTimeUnitIndex.SetCnvData(value);
                }
            }
        }

        /// <summary>
        /// Read by ValidateVoltLevel; unlike the end time, this setter does not pass the text to
        /// the data object.
        /// </summary>
        public String RecEndTrigger_VoltLevelStr
        {
            get { return this._recEndTrigger_VoltLevelStr; }
            set
            {
                if (this._recEndTrigger_VoltLevelStr != value) {
                    this._recEndTrigger_VoltLevelStr = value;
                }
            }
        }

        /// <summary>
        /// Picks the factor CalcVoltID returns, which scales the range the volt level check
        /// accepts.
        /// </summary>
        public RecEndTrigger_VoltLevelIndex_Enum RecEndTrigger_VoltLevelIndex
        {
            get { return this._recEndTrigger_VoltLevelIndex; }
            set
            {
                if (this._recEndTrigger_VoltLevelIndex != value) {
                    this._recEndTrigger_VoltLevelIndex = value;
                }
            }
        }

        /// <summary>
        /// While ON, ValidatePreheatTime requires a positive whole number no larger than the
        /// configured maximum.
        /// </summary>
        public RecCommonFlagEnum RecPreheatEnum
        {
            get { return this._recPreheatEnum; }
            set
            {
                if (this._recPreheatEnum != value) {
                    this._recPreheatEnum = value;
                }
            }
        }

        public String PreheatTimeStr
        {
            get { return this._preheatTimeStr; }
            set
            {
                if (this._preheatTimeStr != value) {
                    this._preheatTimeStr = value;
                }
            }
        }

        /// <summary>
        /// Chooses the rule set in ImpValidInterval: ON applies the filter, channel count and auto
        /// range limits, anything else only the 5 ms lower limit.
        /// </summary>
        public RecCommonFlagEnum StartDetailSettingsEnum
        {
            get { return this._startDetailSettingsEnum; }
            set
            {
                if (this._startDetailSettingsEnum != value)
                {
                    this._startDetailSettingsEnum = value;
                    // データリストも更新しておく
                    tdData.startDetailBlock.SetCnvData(value);
                }
            }
        }

        /// <summary>
        /// ImpValidInterval reads the backing field: OFF selects the 50 Hz limits and ON the 60 Hz
        /// limits.
        /// </summary>
        public RecCommonFlagEnum RecFreqFilterEnum
        {
            get { return this._recFreqFilterEnum; }
            set
            {
                if (this._recFreqFilterEnum != value) {
                    this._recFreqFilterEnum = value;
                    // データリストも更新しておく
                    tdData.recFreqFilterBlock.SetCnvData(value);
                }
            }
        }

        /// <summary>
        /// The selected entry's table value is copied into the data object's interval block at
        /// once, before any validation of the selection has run.
        /// </summary>
        public RecIntervalViewModel SelectedRecInterval
        {
            get { return this._selectRecInterval; }
            set
            {
                if (this._selectRecInterval != value)
                {
                    this._selectRecInterval = value;
                    // データリストも更新しておく
                    tdData.recIntervalBlock.SetCnvData(this._selectRecInterval.RecIntervalBlock.tableData);
                }
            }
        }

        /// <summary>TCにて、独自の状態のブロック</summary>
        public RecIntervalViewModel SelectedRecIntervalTC
        {
            // Writes into the same interval block as SelectedRecInterval, so whichever of the two
            // was set last decides the value in the data object.
            get { return this._selectRecIntervalTC; }
            set
            {
                if (this._selectRecIntervalTC != value) {
                    this._selectRecIntervalTC = value;
                    // データリストも更新しておく
                    tdData.recIntervalBlock.SetCnvData(this._selectRecIntervalTC.RecIntervalBlock.tableData);
                }
            }
        }
        
        /// <summary>波形観測チャンネルの自動レンジ有無(モニタ用)</summary>
        public bool ExistAutoRange
        {
            // Set by IsExistAutoRange on each run rather than by user input, so it shows the
            // outcome of the last interval check.
            get { return this._existAutoRange; }
            set
            {
                if (this._existAutoRange != value) {
                    this._existAutoRange = value;
                }
            }
        }

        #endregion

        #region エラー関連

        /// <summary>
        /// Returning null reports no object-level error; every check is per property through the
        /// indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string propertyName]
        {
            get
            {
                String result = null;
                // Any property name without a case here throws, so each bound property that
                // requests validation needs an entry.
                switch (propertyName)
                {
                    case "RecAutoKeyLockToTimeStr": result = this.ValidateName(); break;
                    case "RecEndTrigger_EndToTimeStr": result = this.ValidateEndTriggerTime(); break;
                    case "RecEndTrigger_VoltLevelStr": result = this.ValidateVoltLevel(); break;
                    case "PreheatTimeStr": result = this.ValidatePreheatTime(); break;
                    case "SelectedRecInterval": result = this.ValidateRecInterval(); break;
                    case "SelectedRecIntervalTC": result = String.Empty; break; // TCでは無条件でデータ更新周期OK
                    default: throw new ApplicationException("Unknown Property");
                }
                return result;
            }
        }

        #endregion

        #region バリデーション

        /// <summary>
        /// オートキーロック時間指定(時間)入力チェック
        /// </summary>
        /// <returns>String.Emptyの場合はエラーなし</returns>
        private string ValidateName()
        {
            String result;
            // While auto key lock is not ON the time text is ignored and an empty string is
            // returned.
            if (this.RecAutoKeyLockEnum == RecCommonFlagEnum.ON)
            {
                if (String.IsNullOrEmpty(this.RecAutoKeyLockToTimeStr))
                {
                    return Messages.Warn_NoInput;
                }
                Byte usr = 0;
                // The range message has the configured minimum and maximum filled in, so one text
                // serves both the parse failure and the out-of-range case.
                String wrnMsg = String.Format(Messages.Warn_RecAutoKeyLockTime
                                            , Settings.Default.ToMinKeyLockTime, Settings.Default.ToMaxKeyLockTime);
                // Byte.TryParse fails on text that is not a whole number from 0 to 255; for
                // example "300" or "2.5" gets the same range message as a parsed value outside the
                // configured limits.
                if (Byte.TryParse(this.RecAutoKeyLockToTimeStr, out usr))
                {
                    if (usr > Settings.Default.ToMaxKeyLockTime || usr < Settings.Default.ToMinKeyLockTime)
                    {
                        return wrnMsg;
                    }
                    else
                    {
                        result = String.Empty;
                    }
                }
                else
                {
                    result = wrnMsg;
                }
            }
            else
            {
                result = String.Empty;
            }

            return result;
        }

        /// <summary>
        /// 終了条件：時間
        /// </summary>
        /// <returns></returns>
        private string ValidateEndTriggerTime()
        {
            string result = String.Empty;
            if (this.RecEndTrigger_Flag == RecCommonFlagEnum.ON)
            {
                if (String.IsNullOrEmpty(this.RecEndTrigger_EndToTimeStr))
                {
                    return Messages.Warn_NoInput;
                }

                int iTmp = 0;
                // Non-numeric text, zero, negatives and text beyond the Int32 range all give
                // Error_Input before the unit is considered.
                if (!Int32.TryParse(this.RecEndTrigger_EndToTimeStr, out iTmp) || iTmp <= 0)
                {
                    return Messages.Error_Input;
                }
                else
                {
                    // Unit(秒/分/時間)による範囲チェック
                    if (!IsEndToTimeLimit(iTmp))
                    {
                        return Messages.Error_Input;
                    }

                }
            }
            return result;
        }

        // 単位(秒/分/時間)による範囲チェック
        private bool IsEndToTimeLimit(int iVal)
        {
            // Converts the number to seconds: for example 3 hours gives 10800, 14400 minutes gives
            // 864000, exactly at the limit and accepted, and 14401 minutes gives 864060 and is
            // rejected.
            long val = iVal;

            // Any unit other than min or hour is treated as seconds and left unscaled.
            if (this.RecEndTrigger_TimeUnitIndex == RecEndTrigger_Unit_Enum.min)
            {
                // 分に補正
                val *= 60;
            }
            else if (this.RecEndTrigger_TimeUnitIndex == RecEndTrigger_Unit_Enum.hour)
            {
                // 時間に補正
                val *= (60*60);
            }

            // The upper limit is 864000 seconds; the product is taken in long, so a very large
            // minute or hour input cannot wrap into the range.
            if (val <= 0 || val > (24*60*60*10) ) // 24時間*10(10日間)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 終了トリガ：レベル
        /// </summary>
        /// <returns></returns>
        private string ValidateVoltLevel()
        {
            string result = String.Empty;
            if (this.RecEndTrigger_Flag == RecCommonFlagEnum.ON)
            {
                // The factor is 1 for μV, 0.001 for mV and 0.000001 for V.
                double valid = this.CalcVoltID();
                // The range message is built before the empty check and always shows the limits
                // divided by MicroUnit alone, while the comparison below also multiplies them by
                // the unit factor.
                result = String.Format(Messages.Warn_VoltLevel
                    , Settings.Default.MinVoltLevel / Settings.Default.MicroUnit
                    , Settings.Default.MaxVoltLevel / Settings.Default.MicroUnit
                    );
                // The empty check comes only after the flag test, so an empty level is accepted
                // while the end trigger is not ON.
                if (String.IsNullOrEmpty(this.RecEndTrigger_VoltLevelStr))
                {
                    return Messages.Warn_NoInput;
                }
                double usr = 0.0;
                if (Double.TryParse(this.RecEndTrigger_VoltLevelStr, out usr))
                {
                    // Both bounds are inclusive; with the V unit each limit is divided by
                    // MicroUnit and then by a million, so the accepted numbers are a million times
                    // smaller than with μV.
                    if (usr > Settings.Default.MaxVoltLevel * valid / Settings.Default.MicroUnit 
                        || usr < Settings.Default.MinVoltLevel * valid / Settings.Default.MicroUnit)
                    {
                        return result;
                    }
                    else
                    {
                        result = String.Empty;
                    }
                }
                else
                {
                    // Text that does not parse gives Error_Input rather than the range message.
                    return Messages.Error_Input;
                }
            }
            return result;
        }

        /// <summary>
        /// レベル単位をもとに、係数を求める
        /// </summary>
        /// <returns></returns>
        private double CalcVoltID()
        {
            var ev = this._recEndTrigger_VoltLevelIndex;
            double dCoef = 1; // デフォルトはμV

            // An enum value not listed here keeps the μV factor of 1.
            switch (ev)
            {
                case RecEndTrigger_VoltLevelIndex_Enum.μV:
                    dCoef = 1.0;
                    break;
                case RecEndTrigger_VoltLevelIndex_Enum.mV:
                    dCoef /= Math.Pow(10, 3);
                    break;
                case RecEndTrigger_VoltLevelIndex_Enum.V:
                    dCoef /= Math.Pow(10, 6);
                    break;
            }
            return dCoef;
        }

        /// <summary>
        /// プレヒート
        /// </summary>
        /// <returns></returns>
        private string ValidatePreheatTime()
        {
            string result = String.Empty;

            int iTmp = 0;

            if (this.RecPreheatEnum == RecCommonFlagEnum.ON)
            {
                if (String.IsNullOrEmpty(this.PreheatTimeStr))
                {
                    return Messages.Warn_NoInput;
                }

                // Accepts 1 up to and including MaxPreheatTime; "0", a negative number or a
                // decimal such as "1.5" gives Error_Input.
                if (!Int32.TryParse(this.PreheatTimeStr, out iTmp) || iTmp <= 0 
                    || iTmp > Settings.Default.MaxPreheatTime)
                {
                    return Messages.Error_Input;
                }

            }
            return result;
        }

        /// <summary>
        /// 記録条件：更新周期
        /// </summary>
        /// <returns></returns>
        private string ValidateRecInterval()
        {
            string result = String.Empty;
            // Runs regardless of any flag and reads SelectedRecInterval, so that property must
            // hold a selection before the indexer asks for this check.
            if (this.ImpValidInterval(this.SelectedRecInterval.RecIntervalBlock) == false)
            {
                return Messages.Error_Input;
            }
            return result;
        }

        #endregion

        #region 非公開メソッド
        /***********************************
        '     処理名    更新周期チェック
        '
        '     機能　　　周波数カット、chON数、自動レンジ有無をチェック
        '
        '     引数      intvl   更新周期のレコードセット
        '
        '     留意事項　なし
        '
        '     メモ      なし
        '
        '     戻り値    True:OK, False:NG
        '
        *************************************/

        /// <summary>
        /// 更新周期のチェック
        /// </summary>
        /// <param name="intvl"></param>
        /// <returns></returns>
        public Boolean ImpValidInterval(RecIntervalBlock intvl)
        {

            // Starts as accepted and is only cleared by a rule below; going by the limit comments,
            // a smaller tableData than a RecIntervalDef constant means a shorter period than that
            // limit.
            Boolean result = true;

            if (this.StartDetailSettingsEnum == RecCommonFlagEnum.ON)
            {
                //----- 周波数カット及び記録チャンネル数で判定

                RecChFlagBlockList coll = this.tdData.recChFlagBlockList; // コレクション
                // Counts the channels whose record flag is valid; the count picks the lower limit
                // in the switches below.
                int cnt = coll.RetValidChFlagCount();     // ch数取得
                // OFF selects the 50 Hz limits: 2 channels need at least 5 ms, 3 or 4 channels at
                // least 10 ms, and a count of 0, 1 or 5 and more falls to the default with no
                // limit.
                if (_recFreqFilterEnum == RecCommonFlagEnum.OFF)
                {
                    //	50Hz
                    switch (cnt)
                    {
                        case 2:	//2ch記録
                            if (intvl.tableData < RecIntervalDef._5msec_b)
                            {
                                // 2ch記録で5ms以上
                                result = false;
                            }
                            break;
                        case 3:
                        case 4:	//3ch,4ch記録
                            if (intvl.tableData < RecIntervalDef._10msec_b)
                            {
                                //3,4ch記録で10ms以上
                                result = false;
                            }
                            break;
                        default:
                            //5ch～20ch記録
                            break;
                    }
                }
                else if (this._recFreqFilterEnum == RecCommonFlagEnum.ON)
                {
                    //	60Hz
                    switch (cnt)
                    {
                        // At 60 Hz the limits are longer: 1 channel needs 100 ms, 2 or 3 need 200
                        // ms, 4 need 500 ms, and 0 or 5 and more channels set no limit.
                        case 1:	//1ch記録
                            if (intvl.tableData < RecIntervalDef._100msec_b)
                            {
                                //1ch記録で100ms以上
                                result = false;
                            }
                            break;
                        case 2:
                        case 3:	//2,3ch記録
                            if (intvl.tableData < RecIntervalDef._200msec_b)
                            {
                                //2,3ch記録で200ms以上
                                result = false;
                            }
                            break;
                        case 4:
                            //4ch記録
                            if (intvl.tableData < RecIntervalDef._500msec_b)
                            {
                                //4ch記録で500ms以上
                                result = false;
                            }
                            break;
                        default:
                            //5ch～20ch記録
                            break;
                    }
                }

                //----- 自動レンジ有無で判定

                if (result == true)
                {
                    // The auto range rule is only reached when the channel count rule passed, and
                    // it then raises the minimum to 1 second; the call also updates ExistAutoRange
                    // as a side effect.
                    if (this.IsExistAutoRange() == true)
                    {
                        //自動レンジ記録のチャンネルが存在する場合
                        if (intvl.tableData < RecIntervalDef._1sec_b)
                        {
                            //1秒以上
                            result = false;
                        }
                    }
                }
            }
            else // OFFの場合は、以前の条件
            {
                // Here the limit is exclusive, so a period equal to 5 ms is rejected, whereas
                // under the detail rules 2 channels at exactly 5 ms pass.
                if (intvl.tableData <= RecIntervalDef._5msec_b)
                {
                    return false;
                }
            }
            return result;
        }

        /// <summary>
        /// 自動レンジ記録チャンネル有無のチェック
        /// </summary>
        /// <returns></returns>
        public bool IsExistAutoRange()
        {

            bool result = false;

            // Walks the range list and the channel flag list in step by one index, so the flag
            // list needs at least as many entries as the range list; the first recorded channel
            // set to Auto ends the search.
            var listV = this.tdData.recVRangeBlockList.array;
            int index = 0;
            foreach (var block in listV)
            {
                if (this.tdData.recChFlagBlockList.array[index++].dispData == RecCommonFlagEnum.ON)
                {
                    //記録する場合
                    if (block.tableData == RecVRangeDef.Auto_b)
                    {
                        result = true;
                        break;
                    }
                }
            }
            // モニタ値更新
            this.ExistAutoRange = result;

            // ExistAutoRange has already been set from this result, false included, before it is
            // returned.
            return result;
        }

        #endregion
    }
}
