/*
 * Dialog for picking a COM port. It returns the port number in comNum with DialogResult true, or
 * DialogResult false when nothing is selected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IXDAZO.Func;
using IXDAZO.Properties;
using IXDAZO.ViewModel;


namespace IXDAZO.View
{
    /// <summary>
    /// ComportSettings.xaml の相互作用ロジック
    /// </summary>
    public partial class ComportSettings : Window
    {
        public int comNum = 0;

        public ComportSettings()
        {
            InitializeComponent();
            var vm = new ComportSettingsViewModel();
            DataContext = vm;
            Icon = MyUty.GetMainIcon(IXDAZO.Properties.Resources.MainIconName);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (ComNumComb.SelectedItem != null)
            {
                var strCom = ((string)ComNumComb.SelectedItem).Replace("COM", "");
                // 空文字の場合はID=0で返す
                if (strCom.Length > 0)
                {
                    // For "COM3" the remainder "3" gives 3; a non-numeric remainder makes
                    // Convert.ToInt32 throw a FormatException.
                    comNum = Convert.ToInt32(strCom);
                }
                DialogResult = true;
            }
            else
            {
                DialogResult = false;
            }
            Close();
        }
    }
}
