/*
 * WPF user control whose code only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;


namespace IXDAZO.View

{
	public partial class AdjustmentTC : System.Windows.Controls.UserControl
	{
		public AdjustmentTC()
		{	
			// Builds the XAML-declared children; named elements stay null until this runs.
			this.InitializeComponent(); 
		}
	}
}
