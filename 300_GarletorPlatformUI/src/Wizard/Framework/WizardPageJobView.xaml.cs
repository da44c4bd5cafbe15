/*
 * Code-behind for a WPF user control whose layout InitializeComponent loads from XAML.
 */
using System.Windows.Controls;

namespace Garletor.Platform.UI.Wizard.Framework
{
	public partial class WizardPageJobView : UserControl
	{
		public WizardPageJobView()
		{
			InitializeComponent();
		}
	}
}
