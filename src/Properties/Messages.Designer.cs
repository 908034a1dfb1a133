namespace IXDAZO.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXDAZO.Properties.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   addUnitSuccess に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AddUnitSuccess {
            get {
                return ResourceManager.GetString("AddUnitSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   cancel_Com_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Cancel_Com_Mes {
            get {
                return ResourceManager.GetString("Cancel_Com_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   cancelMes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CancelMes {
            get {
                return ResourceManager.GetString("CancelMes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   canNotAllDelData に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CanNotAllDelData {
            get {
                return ResourceManager.GetString("CanNotAllDelData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   canNotDelData に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CanNotDelData {
            get {
                return ResourceManager.GetString("CanNotDelData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   change_Unit に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Change_Unit {
            get {
                return ResourceManager.GetString("Change_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   change_Valid に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Change_Valid {
            get {
                return ResourceManager.GetString("Change_Valid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   com_AutoSearch に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Com_AutoSearch {
            get {
                return ResourceManager.GetString("Com_AutoSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   com_AutoSearch_Result に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Com_AutoSearch_Result {
            get {
                return ResourceManager.GetString("Com_AutoSearch_Result", resourceCulture);
            }
        }
        
        /// <summary>
        ///   com_ManSet に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Com_ManSet {
            get {
                return ResourceManager.GetString("Com_ManSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   comNACK に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ComNACK {
            get {
                return ResourceManager.GetString("ComNACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COMOPEN_ERROR に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string COMOPEN_ERROR {
            get {
                return ResourceManager.GetString("COMOPEN_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   delAllDataConfirm に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DelAllDataConfirm {
            get {
                return ResourceManager.GetString("DelAllDataConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   delDataConfirm に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DelDataConfirm {
            get {
                return ResourceManager.GetString("DelDataConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   delEachDataConfirm に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DelEachDataConfirm {
            get {
                return ResourceManager.GetString("DelEachDataConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   delFailed_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DelFailed_Mes {
            get {
                return ResourceManager.GetString("DelFailed_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   delUnitSuccess に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DelUnitSuccess {
            get {
                return ResourceManager.GetString("DelUnitSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   diffrent_SaveList に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Diffrent_SaveList {
            get {
                return ResourceManager.GetString("Diffrent_SaveList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   end_Com_ErrMes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string End_Com_ErrMes {
            get {
                return ResourceManager.GetString("End_Com_ErrMes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   end_Com_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string End_Com_Mes {
            get {
                return ResourceManager.GetString("End_Com_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   end_Result に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string End_Result {
            get {
                return ResourceManager.GetString("End_Result", resourceCulture);
            }
        }
        
        /// <summary>
        ///   End_Settings_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string End_Settings_Mes {
            get {
                return ResourceManager.GetString("End_Settings_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   endTriggerChSet_Error_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string EndTriggerChSet_Error_Mes {
            get {
                return ResourceManager.GetString("EndTriggerChSet_Error_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   error_Input に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Error_Input {
            get {
                return ResourceManager.GetString("Error_Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   failed_InitSetTable に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Failed_InitSetTable {
            get {
                return ResourceManager.GetString("Failed_InitSetTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   getDataList_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string GetDataList_Mes {
            get {
                return ResourceManager.GetString("GetDataList_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「注意」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgTitle {
            get {
                return ResourceManager.GetString("MsgTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   noDlData_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoDlData_Mes {
            get {
                return ResourceManager.GetString("NoDlData_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   chCount に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoRecChannel {
            get {
                return ResourceManager.GetString("NoRecChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   noくられsaveDataList に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoSaveDataList {
            get {
                return ResourceManager.GetString("NoSaveDataList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   openGraph_Failed_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string OpenGraph_Failed_Mes {
            get {
                return ResourceManager.GetString("OpenGraph_Failed_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   openGraphFileCount_Error に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string OpenGraphFileCount_Error {
            get {
                return ResourceManager.GetString("OpenGraphFileCount_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   recStart_Error_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RecStart_Error_Mes {
            get {
                return ResourceManager.GetString("RecStart_Error_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   recStart_Error_Mes2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RecStart_Error_Mes2 {
            get {
                return ResourceManager.GetString("RecStart_Error_Mes2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   recStartTime_Failed_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RecStartTime_Failed_Mes {
            get {
                return ResourceManager.GetString("RecStartTime_Failed_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   recStartTimeZero_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RecStartTimeZero_Mes {
            get {
                return ResourceManager.GetString("RecStartTimeZero_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   reset_Body_Confirm に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Reset_Body_Confirm {
            get {
                return ResourceManager.GetString("Reset_Body_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   scaleEquation_SetErorr_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ScaleEquation_SetErorr_Mes {
            get {
                return ResourceManager.GetString("ScaleEquation_SetErorr_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   searchSlave_Failed に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SearchSlave_Failed {
            get {
                return ResourceManager.GetString("SearchSlave_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   select_DelList に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Select_DelList {
            get {
                return ResourceManager.GetString("Select_DelList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   select_DownloadList に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Select_DownloadList {
            get {
                return ResourceManager.GetString("Select_DownloadList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   setSaveFolder_Apply_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SetSaveFolder_Apply_Mes {
            get {
                return ResourceManager.GetString("SetSaveFolder_Apply_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   値が正しくありません。起動時刻が終了時刻を超えています。
        /// </summary>
        internal static string SetTime_Error_Mes {
            get {
                return ResourceManager.GetString("SetTime_Error_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   settingsView_Changed に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SettingsView_Changed {
            get {
                return ResourceManager.GetString("SettingsView_Changed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SettingsView_Changed_0x54 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SettingsView_Changed_0x54 {
            get {
                return ResourceManager.GetString("SettingsView_Changed_0x54", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [スレーブ機スタート] 処理中にエラーが発生しました。電源ケーブルが抜けているか、同時記録タイマ基板(クーポンボード)が正しく接続されていない可能性があります。確認して再び処理を実行してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Slave_StayStart_Error_Mes {
            get {
                return ResourceManager.GetString("Slave_StayStart_Error_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   stayDel_Error_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StayDel_Error_Mes {
            get {
                return ResourceManager.GetString("StayDel_Error_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   stayRecStart_Error_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StayRecStart_Error_Mes {
            get {
                return ResourceManager.GetString("StayRecStart_Error_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   レコーダがスレーブスタンバイ状態のために、記録スタートできません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string StayRecStart_Refuse_Mes {
            get {
                return ResourceManager.GetString("StayRecStart_Refuse_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [起動 (エリア)] スイッチがオフのときだけ変更が有効です。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Valid_After_RecStart {
            get {
                return ResourceManager.GetString("Valid_After_RecStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   値が正しくありません。レベル表示時間が判定時間を超えています。
        /// </summary>
        internal static string Warn_JudgeTime {
            get {
                return ResourceManager.GetString("Warn_JudgeTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   値が正しくありません。上限値リミッタと下限値リミッタがありません。
        /// </summary>
        internal static string Warn_Limit {
            get {
                return ResourceManager.GetString("Warn_Limit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   warn_Max_ChName_Mes に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Warn_Max_ChName_Mes {
            get {
                return ResourceManager.GetString("Warn_Max_ChName_Mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   値が正しくありません。記録周期が0秒です。
        /// </summary>
        internal static string Warn_NoInput {
            get {
                return ResourceManager.GetString("Warn_NoInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動キーロックが有効になってしまいます。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Warn_RecAutoKeyLockTime {
            get {
                return ResourceManager.GetString("Warn_RecAutoKeyLockTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   値が正しくありません。タイマ周期が記録間隔と記録チャネル数の積より小さいです。設定値：タイマ周期 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Warn_SetInterval_WithChCount_2 {
            get {
                return ResourceManager.GetString("Warn_SetInterval_WithChCount_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   値が正しくありません。レベル数が範囲外です [2-9]。
        /// </summary>
        internal static string Warn_VoltLevel {
            get {
                return ResourceManager.GetString("Warn_VoltLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   warn_VoltRange に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Warn_VoltRange {
            get {
                return ResourceManager.GetString("Warn_VoltRange", resourceCulture);
            }
        }
    }
}
