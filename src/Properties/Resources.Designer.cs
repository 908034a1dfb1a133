namespace IXDAZO.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXDAZO.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        internal static string AboutString {
            get {
                return ResourceManager.GetString("AboutString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto key lock.
        /// </summary>
        internal static string AutoKeyLock {
            get {
                return ResourceManager.GetString("AutoKeyLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average.
        /// </summary>
        internal static string AverageValue {
            get {
                return ResourceManager.GetString("AverageValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average (fine).
        /// </summary>
        internal static string AverageValue_Fine {
            get {
                return ResourceManager.GetString("AverageValue_Fine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Averaging interval.
        /// </summary>
        internal static string AvrRecInterval {
            get {
                return ResourceManager.GetString("AvrRecInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording (remaining time not shown).
        /// </summary>
        internal static string CannotDisplayRemainData {
            get {
                return ResourceManager.GetString("CannotDisplayRemainData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale conversion.
        /// </summary>
        internal static string ChangeScale {
            get {
                return ResourceManager.GetString("ChangeScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changing state.
        /// </summary>
        internal static string ChangingRecState {
            get {
                return ResourceManager.GetString("ChangingRecState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel name.
        /// </summary>
        internal static string ChName {
            get {
                return ResourceManager.GetString("ChName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Information.
        /// </summary>
        internal static string ComportandBodySettingsInfo {
            get {
                return ResourceManager.GetString("ComportandBodySettingsInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voltage Recorder.
        /// </summary>
        internal static string DefBodyName {
            get {
                return ResourceManager.GetString("DefBodyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}/{1}.
        /// </summary>
        internal static string DefBodyNameFormat {
            get {
                return ResourceManager.GetString("DefBodyNameFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thermocouple Recorder.
        /// </summary>
        internal static string DefBodyNameTC {
            get {
                return ResourceManager.GetString("DefBodyNameTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting.
        /// </summary>
        internal static string Del_State_Mes {
            get {
                return ResourceManager.GetString("Del_State_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download.
        /// </summary>
        internal static string DownloadData {
            get {
                return ResourceManager.GetString("DownloadData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading.
        /// </summary>
        internal static string DownloadMes {
            get {
                return ResourceManager.GetString("DownloadMes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Falling.
        /// </summary>
        internal static string DownSlope {
            get {
                return ResourceManager.GetString("DownSlope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver.chm.
        /// </summary>
        internal static string Driver_chm {
            get {
                return ResourceManager.GetString("Driver_chm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EmuData.xml.
        /// </summary>
        internal static string EmuDataFileName {
            get {
                return ResourceManager.GetString("EmuDataFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Endless.
        /// </summary>
        internal static string EndlessTime {
            get {
                return ResourceManager.GetString("EndlessTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel.
        /// </summary>
        internal static string EndTrigger_Ch {
            get {
                return ResourceManager.GetString("EndTrigger_Ch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time after trigger.
        /// </summary>
        internal static string EndTrigger_EndToTime {
            get {
                return ResourceManager.GetString("EndTrigger_EndToTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope.
        /// </summary>
        internal static string EndTrigger_Slope {
            get {
                return ResourceManager.GetString("EndTrigger_Slope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level.
        /// </summary>
        internal static string EndTrigger_VoltLevel {
            get {
                return ResourceManager.GetString("EndTrigger_VoltLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to English.
        /// </summary>
        internal static string EnglishLang {
            get {
                return ResourceManager.GetString("EnglishLang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid equation.
        /// </summary>
        internal static string Error_EquationString {
            get {
                return ResourceManager.GetString("Error_EquationString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enabled.
        /// </summary>
        internal static string Execute {
            get {
                return ResourceManager.GetString("Execute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .r4v.
        /// </summary>
        internal static string FileExt {
            get {
                return ResourceManager.GetString("FileExt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .r4t.
        /// </summary>
        internal static string FileExtTC {
            get {
                return ResourceManager.GetString("FileExtTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording files (*.r4v;*.r4t)|*.r4v;*.r4t|All files (*.*)|*.*.
        /// </summary>
        internal static string FileFilter {
            get {
                return ResourceManager.GetString("FileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frequency filter.
        /// </summary>
        internal static string FreqFilter {
            get {
                return ResourceManager.GetString("FreqFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Options.
        /// </summary>
        internal static string GetData_DetailSettingsWindowTitle {
            get {
                return ResourceManager.GetString("GetData_DetailSettingsWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Immediate start.
        /// </summary>
        internal static string ImdStart {
            get {
                return ResourceManager.GetString("ImdStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instantaneous.
        /// </summary>
        internal static string InstantValue {
            get {
                return ResourceManager.GetString("InstantValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid.
        /// </summary>
        internal static string Invalid {
            get {
                return ResourceManager.GetString("Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ---.
        /// </summary>
        internal static string Invalid_Data_String {
            get {
                return ResourceManager.GetString("Invalid_Data_String", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Japanese.
        /// </summary>
        internal static string JapanLang {
            get {
                return ResourceManager.GetString("JapanLang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lower limit.
        /// </summary>
        internal static string LLimit {
            get {
                return ResourceManager.GetString("LLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mcr4v.ico.
        /// </summary>
        internal static string MainIconName {
            get {
                return ResourceManager.GetString("MainIconName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual start.
        /// </summary>
        internal static string ManStart {
            get {
                return ResourceManager.GetString("ManStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Master.
        /// </summary>
        internal static string MasterValue {
            get {
                return ResourceManager.GetString("MasterValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Master.
        /// </summary>
        internal static string MasterValue_HalfW {
            get {
                return ResourceManager.GetString("MasterValue_HalfW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MCR4VforWin.chm.
        /// </summary>
        internal static string MCR4VforWin_chm {
            get {
                return ResourceManager.GetString("MCR4VforWin_chm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        internal static string Menu_Exit {
            get {
                return ResourceManager.GetString("Menu_Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No recording time left.
        /// </summary>
        internal static string NoRemailMemory {
            get {
                return ResourceManager.GetString("NoRemailMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disabled.
        /// </summary>
        internal static string NotExecute {
            get {
                return ResourceManager.GetString("NotExecute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No..
        /// </summary>
        internal static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OFF.
        /// </summary>
        internal static string OFF {
            get {
                return ResourceManager.GetString("OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ON.
        /// </summary>
        internal static string ON {
            get {
                return ResourceManager.GetString("ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One time.
        /// </summary>
        internal static string OneTime {
            get {
                return ResourceManager.GetString("OneTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preheat.
        /// </summary>
        internal static string Preheat {
            get {
                return ResourceManager.GetString("Preheat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preheat time.
        /// </summary>
        internal static string PreheatTime {
            get {
                return ResourceManager.GetString("PreheatTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range.
        /// </summary>
        internal static string Range {
            get {
                return ResourceManager.GetString("Range", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording.
        /// </summary>
        internal static string Rec {
            get {
                return ResourceManager.GetString("Rec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Single.
        /// </summary>
        internal static string Rec_Single {
            get {
                return ResourceManager.GetString("Rec_Single", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronized.
        /// </summary>
        internal static string Rec_Sync {
            get {
                return ResourceManager.GetString("Rec_Sync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording channels.
        /// </summary>
        internal static string RecCh {
            get {
                return ResourceManager.GetString("RecCh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data count.
        /// </summary>
        internal static string RecDataCount {
            get {
                return ResourceManager.GetString("RecDataCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End trigger.
        /// </summary>
        internal static string RecEndTrigger {
            get {
                return ResourceManager.GetString("RecEndTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording interval.
        /// </summary>
        internal static string RecInterval {
            get {
                return ResourceManager.GetString("RecInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording mode.
        /// </summary>
        internal static string RecMode {
            get {
                return ResourceManager.GetString("RecMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stopped (memory full).
        /// </summary>
        internal static string RecOneTimeFullStop {
            get {
                return ResourceManager.GetString("RecOneTimeFullStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording.
        /// </summary>
        internal static string RecordingNow {
            get {
                return ResourceManager.GetString("RecordingNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording (no data).
        /// </summary>
        internal static string RecordingNow_NoData {
            get {
                return ResourceManager.GetString("RecordingNow_NoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start method.
        /// </summary>
        internal static string RecStartKind {
            get {
                return ResourceManager.GetString("RecStartKind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording Settings.
        /// </summary>
        internal static string RecStartSettings {
            get {
                return ResourceManager.GetString("RecStartSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start time.
        /// </summary>
        internal static string RecStartTime {
            get {
                return ResourceManager.GetString("RecStartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stopped.
        /// </summary>
        internal static string RecStop {
            get {
                return ResourceManager.GetString("RecStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording type.
        /// </summary>
        internal static string RecVKind {
            get {
                return ResourceManager.GetString("RecVKind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for start.
        /// </summary>
        internal static string ReserveWait {
            get {
                return ResourceManager.GetString("ReserveWait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scheduled start.
        /// </summary>
        internal static string RsrvStart {
            get {
                return ResourceManager.GetString("RsrvStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FenteVia Corp\MCR.
        /// </summary>
        internal static string SaveFile_FenteVia {
            get {
                return ResourceManager.GetString("SaveFile_FenteVia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale and Unit.
        /// </summary>
        internal static string ScaleandUnitSettings {
            get {
                return ResourceManager.GetString("ScaleandUnitSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clock.
        /// </summary>
        internal static string SetTime {
            get {
                return ResourceManager.GetString("SetTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slave.
        /// </summary>
        internal static string SlaveValue {
            get {
                return ResourceManager.GetString("SlaveValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slave.
        /// </summary>
        internal static string SlaveValue_HalfW {
            get {
                return ResourceManager.GetString("SlaveValue_HalfW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thermocouple type.
        /// </summary>
        internal static string ThermoCoupleType {
            get {
                return ResourceManager.GetString("ThermoCoupleType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to h.
        /// </summary>
        internal static string TimeHour {
            get {
                return ResourceManager.GetString("TimeHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to hour.
        /// </summary>
        internal static string TimeHourEN {
            get {
                return ResourceManager.GetString("TimeHourEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to msec.
        /// </summary>
        internal static string TimeMiliSec {
            get {
                return ResourceManager.GetString("TimeMiliSec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to min.
        /// </summary>
        internal static string TimeMin {
            get {
                return ResourceManager.GetString("TimeMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to sec.
        /// </summary>
        internal static string TimeSec {
            get {
                return ResourceManager.GetString("TimeSec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MCR for Windows.
        /// </summary>
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto key lock time.
        /// </summary>
        internal static string ToAutoKeyLockTime2 {
            get {
                return ResourceManager.GetString("ToAutoKeyLockTime2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upper limit.
        /// </summary>
        internal static string ULimit {
            get {
                return ResourceManager.GetString("ULimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UnitItemFile.txt.
        /// </summary>
        internal static string UnitItemFileName {
            get {
                return ResourceManager.GetString("UnitItemFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UnitItemLCDDef.txt.
        /// </summary>
        internal static string UnitItemLCDDefName {
            get {
                return ResourceManager.GetString("UnitItemLCDDefName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UnitItemLCD.txt.
        /// </summary>
        internal static string UnitItemLCDName {
            get {
                return ResourceManager.GetString("UnitItemLCDName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit.
        /// </summary>
        internal static string UnitSettings {
            get {
                return ResourceManager.GetString("UnitSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rising.
        /// </summary>
        internal static string UpSlope {
            get {
                return ResourceManager.GetString("UpSlope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V.
        /// </summary>
        internal static string VoltUnit {
            get {
                return ResourceManager.GetString("VoltUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Recording Start.
        /// </summary>
        internal static string Warn_RecSart_Title {
            get {
                return ResourceManager.GetString("Warn_RecSart_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string WarningSettings {
            get {
                return ResourceManager.GetString("WarningSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning start.
        /// </summary>
        internal static string WarningULTime {
            get {
                return ResourceManager.GetString("WarningULTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Judgement time.
        /// </summary>
        internal static string WarnJugeTime {
            get {
                return ResourceManager.GetString("WarnJugeTime", resourceCulture);
            }
        }
    }
}
