using System.Windows;
using System.Windows.Controls;

namespace IXDAZO.View

{
	public partial class MyTextBlockCnt : UserControl
	{
		public MyTextBlockCnt()
		{
			// Loads the XAML; until this runs the MyTextBlock field is null.
			this.InitializeComponent();
		}
	}
}
