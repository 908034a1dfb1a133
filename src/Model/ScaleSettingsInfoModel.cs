/*
 * Models one channel's scale conversion, y = slope * x + offset. ChgScaleSettingsInfoModel keeps
 * the four two-point entries as strings and rebuilds ScaleEquationData each time one of them is
 * set, but only while direct entry is OFF. Its indexer reports a per-field error message for any
 * non-numeric entry. ScaleSettingsInfoModel adds the channel label shown in the list.
 */
using System;
using System.ComponentModel;
using IXDAZO.Helper;
using IXDAZO.Properties;

namespace IXDAZO.Model
{
    /// <summary>
    /// 換算式 y = slope * x + offset
    /// </summary>
    class ScaleEquationData
    {
        public double slope;
        public double offset;
        public RecCommonFlagEnum flag;

        public ScaleEquationData(double slope, double offset, RecCommonFlagEnum flag)
        {
            this.slope = slope;
            this.offset = offset;
            this.flag = flag;
        }
    }

    /// <summary>
    /// 1チャンネル分のスケール換算の編集データ。換算式は傾きと切片の直接入力(ScaleEquationFlagEnum=ON)か、
    /// 2点(From→To)の入力から求める。
    /// </summary>
    class ChgScaleSettingsInfoModel : IDataErrorInfo
    {
        private string _scale_Pos_From_1;
        private string _scale_Pos_To_1;
        private string _scale_Pos_From_2;
        private string _scale_Pos_To_2;

        public ChgScaleSettingsInfoModel()
        {
            // Starts as valid, so nothing is flagged before any point has been typed.
            ValidateScaleEquation = true;
        }

        public RecCommonFlagEnum RecScaleSetFlagEnum { get; set; }
        public RecCommonFlagEnum ScaleEquationFlagEnum { get; set; }
        public string ScaleSlope { get; set; }
        public string ScaleOffset { get; set; }
        public int EffectiveNum { get; set; }
        public bool ValidateScaleEquation { get; set; }
        public ScaleEquationData ScaleEquationData { get; set; }

        /// <summary>
        /// Each point setter stores the text and then recomputes. While the user fills in the four
        /// points one at a time, the equation stays invalid until all four parse.
        /// </summary>
        public string Scale_Pos_From_1
        {
            get { return _scale_Pos_From_1; }
            set { _scale_Pos_From_1 = value; CalcScaleEquation(); }
        }

        public string Scale_Pos_To_1
        {
            get { return _scale_Pos_To_1; }
            set { _scale_Pos_To_1 = value; CalcScaleEquation(); }
        }

        public string Scale_Pos_From_2
        {
            get { return _scale_Pos_From_2; }
            set { _scale_Pos_From_2 = value; CalcScaleEquation(); }
        }

        public string Scale_Pos_To_2
        {
            get { return _scale_Pos_To_2; }
            set { _scale_Pos_To_2 = value; CalcScaleEquation(); }
        }

        /// <summary>
        /// 2点入力のとき、2点を通る換算式を求める。例: 1→0, 5→100 は y = 25x - 25。
        /// 2点の入力値が同じか数値でなければ換算式は無効。
        /// </summary>
        private void CalcScaleEquation()
        {
            // In direct-entry mode (any value other than OFF), editing the points changes neither
            // ValidateScaleEquation nor ScaleEquationData.
            if (ScaleEquationFlagEnum != RecCommonFlagEnum.OFF)
                return;
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            // The && chain stops at the first failing TryParse; a null entry fails as well. The x1
            // != x2 test keeps the slope below from dividing by zero.
            ValidateScaleEquation = double.TryParse(_scale_Pos_From_1, out x1) && double.TryParse(_scale_Pos_To_1, out y1)
                && double.TryParse(_scale_Pos_From_2, out x2) && double.TryParse(_scale_Pos_To_2, out y2) && x1 != x2;
            if (ValidateScaleEquation)
            {
                // For example, points 2→10 and 4→20 give slope (20-10)/(4-2) = 5 and offset 10 -
                // 5*2 = 0. When the check fails, ScaleEquationData keeps its previous value and
                // only ValidateScaleEquation drops to false.
                double slope = (y2 - y1) / (x2 - x1);
                ScaleEquationData = new ScaleEquationData(slope, y1 - slope * x1, RecScaleSetFlagEnum);
            }
        }

        public string Error
        {
            // Always null: errors are reported per property through the indexer only.
            get { return null; }
        }

        /// <summary>
        /// 傾き、切片、2点の値は数値であること
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string value;
                switch (propertyName)
                {
                    case "ScaleSlope": value = ScaleSlope; break;
                    case "ScaleOffset": value = ScaleOffset; break;
                    case "Scale_Pos_From_1": value = Scale_Pos_From_1; break;
                    case "Scale_Pos_To_1": value = Scale_Pos_To_1; break;
                    case "Scale_Pos_From_2": value = Scale_Pos_From_2; break;
                    case "Scale_Pos_To_2": value = Scale_Pos_To_2; break;
                    // Properties not listed here never report an error.
                    default: return null;
                }
                double d;
                // Parsing uses the current culture, and an empty or null entry also yields
                // Error_Input. This checks only that each field is numeric; two equal From values
                // are caught by CalcScaleEquation, not here.
                return double.TryParse(value, out d) ? null : Messages.Error_Input;
            }
        }
    }

    /// <summary>
    /// スケール設定一覧の1チャンネル分
    /// </summary>
    class ScaleSettingsInfoModel : ChgScaleSettingsInfoModel
    {
        public ScaleSettingsInfoModel(IXDAZOData d, int chnum)
        {
        }

        public string ChNumStr { get; set; }
    }
}
