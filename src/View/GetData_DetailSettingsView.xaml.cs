/*
 * Settings window that creates its view model, binds it as DataContext and closes itself when the
 * view model raises RequestClose. The title is set from resources after InitializeComponent, so it
 * replaces any title given in XAML.
 */
using System.Windows;

namespace IXDAZO.View
{
    /// <summary>
    /// GetData_DetailSettingsView.xaml の相互作用ロジック
    /// </summary>
    public partial class GetData_DetailSettingsView : Window
    {
        public GetData_DetailSettingsView()
        {
            InitializeComponent();
            // Window の Title は XAML ではなくプロパティファイル経由で割り当てる
            this.Title = Properties.Resources.GetData_DetailSettingsWindowTitle;

            var viewModel = new ViewModel.GetData_DetailSettingsViewModel();
            DataContext = viewModel;

            viewModel.RequestClose += (d, e) =>
            {
                this.Close();//この設定画面が閉じらたときViewModelが実行したいこと
            };
        }
    }
}
