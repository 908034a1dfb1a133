using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using System.Linq;
using System.Resources;

using IXDAZO.ViewModel;
using IXDAZO.Helper;
using IXDAZO.Properties;
using IXDAZO.MyDebug;

using RECIcon = IXDAZO.Properties.Resources;

namespace IXDAZO.View
{
    /// <summary>
    /// Table1.xaml の相互作用ロジック
    /// </summary>
    public partial class Table1Cnt : UserControl
    {
        public Table1Cnt()
        {
            // if Visual Studio is in design mode, don't do anything (window can't be opened in the designer)
            if (MyDebug.MyDebug.IsInDesignMode())
            {
                // Returning before InitializeComponent leaves every named element null, so no code
                // below may run in the designer.
                return;
            }

            InitializeComponent();
            // These widths are set after InitializeComponent so they override the values loaded
            // from XAML.
            this.RecStartTimeDatePicker.Width = 280;
            this.Clm_voltLevel.Width = new GridLength(90);
            this.Label_voltLevel.Width = 90;
        }
        private void Table1_ChData_Cnt_Loaded(object sender, RoutedEventArgs e)
        {
        }


        private void bodyList1_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {

        }

        private void RecIntervalCombo_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
        }

        /// <summary>
        /// 入力値制限（TextBox）：記録周期終了トリガ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecEndTriggerTextBox_TextChanged( object sender, TextChangedEventArgs e )
        {
            TextBox textBox = (TextBox)sender;

            textBox.Text = MyCommonUty.CutDecimalPoint( textBox.Text );			// 少数点以下入力不可

            // Replacing Text resets the caret, so it is moved to the end to keep typing in place.
            textBox.Select( textBox.Text.Length, 0 );
        }
        /// <summary>
        /// 接続状態による制御変更
        /// </summary>
        /// <param name="sw">切り替え表示有無</param>
        public void SetConnectFlag( Visibility sw, MCR4VKindEnum kind ,int tab )
        {
            // Grey is the default; with the indicator visible, text turns black only for tab 0
            // with V or tab 1 with TC.
            Color color = SystemColors.ControlDarkColor;

            if ( sw == Visibility.Visible )
            {
                //接続していない(黒)
                if ( tab == 0 && kind == MCR4VKindEnum.V )
                {
                    color = SystemColors.ControlTextColor;
                }
                if ( tab == 1 && kind == MCR4VKindEnum.TC )
                {
                    color = SystemColors.ControlTextColor;
                }
            }
            else
            {
                //接続している(黒)
                color = SystemColors.ControlTextColor;
            }
            SolidColorBrush color_Brush = new SolidColorBrush( color );

            TB_CurrentTime.Foreground = color_Brush;
            TB_AvailableRecTime.Foreground = color_Brush;
            // These two copy the brush of their neighbouring labels, so they follow the labels'
            // colours, not the connection state.
            this.TB_PreheatTime.Foreground = this.Label_PreheetTimeSec.Foreground;	// プレヒート秒数
            this.TB_VoltUnit.Foreground = this.Label_voltLevel.Foreground;

            RecStartTimeDatePicker.Foreground = color_Brush;

            this.TB_DetailOFF_FilterOFF.Foreground = color_Brush;
            this.TB_DetailOFF_InstantValue.Foreground = color_Brush;

            //未接続状態の時は、カラーは変更しないが非表示にしている項目有
            if ( color == SystemColors.ControlDarkColor )
            {
                TB_AvailableRecTime.Visibility = Visibility.Hidden;
            }
            else
            {
                TB_AvailableRecTime.Visibility = Visibility.Visible;
            }
        }

    }
}
