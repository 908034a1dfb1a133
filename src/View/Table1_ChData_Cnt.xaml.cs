using System.Windows;
using System.Windows.Controls;


namespace IXDAZO.View
{
    /// <summary>
    /// Table1_ChData_Cnt.xaml에 대한 상호 작용 논리
    /// </summary>

    public partial class Table1_ChData_Cnt : UserControl
    {

        /// <summary>
        /// Partial class; its other half is generated from the XAML markup, which supplies
        /// InitializeComponent.
        /// </summary>
        public Table1_ChData_Cnt()
        {
            // Loads the markup layout; named elements stay null before this call.
            InitializeComponent();

        }

    }

}
