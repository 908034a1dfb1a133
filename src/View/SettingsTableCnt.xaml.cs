/*
 * User control for the settings tables. It writes two item widths into settings, restores the
 * first grid column width from settings on construction, and saves it back when
 * EndSettingsTableCnt is called. Table selection is cleared on every change, so rows never stay
 * highlighted.
 */
using System.Windows;
using System.Windows.Controls;

namespace IXDAZO.View
{
    public partial class SettingsTableCnt : UserControl
    {
        public SettingsTableCnt()
        {
            Properties.Settings.Default.GetData_Item1_W = 155;   //アイテム表示エリアの幅を設定
            Properties.Settings.Default.GetData_ItemCh_W = 170;   //アイテム表示エリアの幅を設定
            
            // The widths above are written even in design mode; the return skips
            // InitializeComponent and the width restore there.
            if (MyDebug.MyDebug.IsInDesignMode())
                return;
            
            InitializeComponent();
            
            InitSettingsTableCnt();
        }

        public void EndSettingsTableCnt()
        {
            // Width.Value is cast to int, so a fractional width such as 200.7 is saved as 200.
            Properties.Settings.Default.SettingsTableGrid_W = (int)SettingsTableGrid.ColumnDefinitions[0].Width.Value;
        }

        private void InitSettingsTableCnt()
        {
            // Must run after InitializeComponent, which creates SettingsTableGrid.
            SettingsTableGrid.ColumnDefinitions[0].Width = new GridLength(Properties.Settings.Default.SettingsTableGrid_W);

            return;
        }

        //表のクリック制御
        private void table1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing raises SelectionChanged again, but with nothing selected the second call
            // changes nothing.
            table1.UnselectAll();
        }

        private void tableCh_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection is cleared in all five channel tables, whichever one raised the event.
            tablech1.UnselectAll();
            tablech2.UnselectAll();
            tablech3.UnselectAll();
            tablech4.UnselectAll();
            tablech_all.UnselectAll();
        }
    }
}
