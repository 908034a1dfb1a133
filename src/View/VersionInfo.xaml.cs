/*
 * Shows a window with the main icon and a line made of the title resource and the running
 * assembly's version, which its button closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IXDAZO.View
{
    /// <summary>
    /// VersionInfo.xaml の相互作用ロジック
    /// </summary>
    public partial class VersionInfo : Window
    {
        public VersionInfo()
        {
            // Must run first so that VersionText exists before its text is set.
            InitializeComponent();

            // メインアイコンセット
            this.Icon = IXDAZO.Func.MyUty.GetMainIcon(IXDAZO.Properties.Resources.MainIconName);
            // 名前とバージョン
            this.VersionText.Text = IXDAZO.Properties.Resources.Title + " " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
