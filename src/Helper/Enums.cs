/*
 * Defines a shared lock holder, the int-backed enums for recorder, display and download settings,
 * and an item-property-changed delegate. The explicit values matter wherever these enums are cast
 * to or from int. Most enums start at zero, but channel selection uses single bits and one
 * recording mode uses 128.
 */
using System.Windows.Controls;
using IXDAZO.ViewModel;

namespace IXDAZO.Helper
{
    static class GLOBAL
    {
        /// <summary>
        /// Static, so every caller sees the same object; this class gives it no initial value.
        /// </summary>
        public static object myLock;
    }

    public enum DispLanguageEnum
    {
        Japan = 0,
        English = 1,
    }

    public enum GetDataDetailSettingsEnum
    {
        AutoDisplayGraph      = 0,
        SetDaveFileName       = 1,
        SetSaveFileAndDisplayGraph = 2,
        AutoSaveFile          = 3
    }

    /// <summary>
    /// 記録計の単位系、M(V/TC)として使うkind
    /// </summary>
    public enum MCR4VKindEnum
    {
        V       = 0,
        TC      = 1,
        NoKind  = 2
    }

    /// <summary>
    /// 記録計のPRG記録で使用しているチャンネル定義の指定
    /// </summary>
    public enum RecChEnum
    {
        /// <summary>
        /// Each channel is one bit, so a set of channels fits in one integer: Ch1 with Ch3 gives 1
        /// | 4 = 5.
        /// </summary>
        Ch1 = 1,
        Ch2 = 2,
        Ch3 = 4,
        Ch4 = 8,
    }

    /// <summary>
    /// 記録計のmode(Flag)で使用しているON/OFFの指定
    /// </summary>
    public enum RecCommonFlagEnum
    {
        OFF = 0,
        ON = 1,
    }

    /// <summary>
    /// 記録計のmode(方式)で使用しているmodeIndex
    /// </summary>
    public enum RecModeEnum
    {
        EndlessTime = 0,                    // エンドレス時間記録
        /// <summary>
        /// OneTime is 128 rather than 1, so casting an int such as 1 gives an unnamed value.
        /// </summary>
        OneTime     = 128
    }

    /// <summary>
    /// 記録開始の指定で使用しているenum
    /// </summary>
    public enum RecStartKindEnum
    {
        Humei  = 0,
        Sokuji = 1,
        Yoyaku = 2,
        /// <summary>
        /// There is no 3, so the values are separate bits rather than a dense index.
        /// </summary>
        Manual = 4,
    }

    /// <summary>
    /// 記録のTrigger設定（Voltage proof）
    /// </summary>
    public enum RecEndTrigger_VoltLevelIndex_Enum
    {
        μV = 0,
        mV = 1,
        V =  2
    }

    /// <summary>
    /// 記録のTrigger設定（Voltage proof）
    /// </summary>
    public enum RecEndTrigger_Unit_Enum
    {
        sec = 0,
        min = 1,
        hour = 2
    }

    /// <summary>
    /// 記録のTrigger設定（Voltage proof）
    /// </summary>
    public enum RecEndTrigger_Slope_Enum
    {
        Down = 0,
        Up = 1
    }


    /// <summary>
    /// 記録のTrigger設定（Voltage proof）
    /// </summary>
    public enum RecEndTrigger_Pos_Enum
    {

        Normal = 0,
        Pre    = 1,
        Post   = 2
    }

    /// <summary>
    /// 記録のTrigger設定（Voltage proof）
    /// </summary>
    public enum RecEndTriggerChEnum
    {
        /// <summary>
        /// Zero-based, unlike RecChEnum: here Ch3 is 2 but there it is 4, so the two must not be
        /// cast into each other.
        /// </summary>
        Ch1     = 0,
        Ch2     = 1,
        Ch3     = 2,
        Ch4       = 3
    }



    /// <summary>
    /// 記録開始の指定で使用しているenum
    /// </summary>
    public enum RecStartStateEnum
    {
        Start  = 0,
        Stop   = 1
    }

    public enum ThermoCoupleTypeEnum
    {
        K = 0,
        J = 1,
        T = 2,
        S = 3,
        R = 4
    }

    public enum RecResolutionEnum
    {
        MV10  = 0,
        MV100 = 1
    }

    public enum BuzzaFlagEnum
    {
        OFF  = 0,
        ON   = 1,
        OpOFF   = 2
    }

    /// <summary>
    /// 瞬時値/移動平均値の指定で使用しているenum
    /// </summary>
    public enum RecVKind_InstOrAvr_Enum
    {
        Syunji = 0,
        Heikin = 1,
        Heikin_Fine = 2
    }

    public enum RecVKind_SyncOrASync_Enum
    {
        /// <summary>
        /// Douki is listed first but is 1, so the enum's default value is HiDouki.
        /// </summary>
        Douki = 1,
        HiDouki = 0,

    }

    /// <summary>
    ///　平均値演算区間L/H（移動平均値のとき使用)
    /// </summary>
    public enum RecVKind_Avr_Enum
    {
        L = 0,
        H = 1
    }

    /// <summary>
    /// 本機/従機の指定で使用しているenum（3-10）
    /// </summary>
    public enum RecVKind_MasterOrSlave_Enum
    {
        Master = 0,
        Slave = 1

    }

    /// <summary>
    /// 時刻設定方式自動/手動の指定で使用しているenum
    /// </summary>
    public enum SetTimeKindEnum
    {
        Auto = 0,
        Man = 1
    }

    public delegate void ItemPropertyChangedEventHandler(
       object sender, ItemPropertyChangedEventArgs args);
}
