using System.Windows;
using System.Windows.Controls;

namespace IXDAZO.View

{
	public partial class MyTextCnt : UserControl
	{
		public MyTextCnt()
		{
			// Loads the XAML; until this runs the MyText field is null.
			this.InitializeComponent();
		}
	}
}
