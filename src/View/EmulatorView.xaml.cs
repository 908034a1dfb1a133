using System.Windows;
using System.Windows.Controls;

namespace IXDAZO.View
{
    /// <summary>
    /// EmulatorView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class EmulatorView : Window
    {

        public EmulatorView()
        {
            // Loads the window layout from markup; must run before any content access.
            InitializeComponent();
        }
    }
}
