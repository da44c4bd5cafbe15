/*
 * Code-behind for a design-time wizard page view that only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Platform.UI.DesignTime
{
	public partial class DesignTimeWizardPageView : UserControl
	{
		public DesignTimeWizardPageView()
		{
			InitializeComponent();
		}
	}
}
