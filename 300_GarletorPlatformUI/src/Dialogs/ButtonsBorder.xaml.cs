using System.Windows.Controls;

namespace Garletor.Platform.UI.Dialogs
{
	/// <summary>
	/// Interaction logic for ButtonsBorder.xaml
	/// </summary>
	public partial class ButtonsBorder : UserControl
	{
		public ButtonsBorder()
		{
			// Loads the control's markup; must run before its elements are used.
			InitializeComponent();
		}
	}
}
