/*
 * Code-behind for a plain user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace IXDAZO.View
{
    /// <summary>
    /// UnitItemTextCnt.xaml の相互作用ロジック
    /// </summary>
    public partial class UnitItemTextCnt : UserControl
    {
        public UnitItemTextCnt()
        {
            InitializeComponent();
        }
    }
}
