/*
 * Names the main window's tabs and the sub-tabs inside each. Every enum is numbered from zero in
 * declaration order, so a value can be cast to or from a zero-based index.
 */
namespace IXDAZO.ViewModel
{
    public enum MainWindowViewShowTabEnum
    {
        DownloadDataTab      = 0,
        RecStartTab          = 1,
        RecStartTCTab        = 2,
        BodySettingsTab      = 3
    }

    public enum MainWindowViewDownloadDataTabEnum
    {
        DownloadData = 0
    }

    public enum MainWindowViewRecStartTabEnum
    {
        RecStart         = 0,
        WarningSettings  = 1,
        ScaleandUnitSettings = 2,

    }

    public enum MainWindowViewRecStartTCTabEnum
    {
        RecStartTC      = 0,
        AdjustmentTC    = 1
    }
    public enum MainWindowViewBodySettingsTabEnum
    {
        BodySettings    = 0,
        SetTimeSettings = 1
    }

    public enum MainWindowViewScaleSettingTabEnum
    {
        ScaleSettings = 0,
        UnitSettings = 1
    }
}
