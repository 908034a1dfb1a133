/*
 * Shows a confirmation dialog before recording starts, titled from the resource file; Yes saves
 * whether to ask again and closes with true, and Cancel closes with false.
 */
using System.Windows;
using System.Windows.Controls;

namespace IXDAZO.View
{
    /// <summary>
    /// 記録開始モード設定ダイアログ制御クラス
    /// </summary>
    public partial class RecSartConfirm : Window
    {
        /// <summary>
        /// 記録開始モード設定ダイアログコンストラクタ
        /// </summary>
        public RecSartConfirm()
        {
            InitializeComponent();
            this.Title = IXDAZO.Helper.MyCommonUty.ReadResx( "IXDAZO.Properties.Resources", "Warn_RecSart_Title" );

            this.YesBtn.Click += new RoutedEventHandler( YesBtn_Click );
            this.CancelBtn.Click += new RoutedEventHandler( CancelBtn_Click );

        }

        /// <summary>
        /// ＯＫボタンが押されて場合処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void YesBtn_Click( object sender, RoutedEventArgs e )
        {
            // The stored flag is the inverse of the check box: ticked saves false, while unticked
            // or indeterminate saves true, and Save persists it to user settings.
            IXDAZO.Properties.Settings.Default.ConfirmRecStartFlag = RecStartFlag.IsChecked == false;
            IXDAZO.Properties.Settings.Default.Save();
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return this value.
            this.DialogResult = true;

        }

        /// <summary>
        /// キャンセルボタンが押されて場合処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtn_Click( object sender, RoutedEventArgs e )
        {
            this.DialogResult = false;
        }
    }
}
