using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
	/// <summary>
	/// A wizard page's control that shows a given Windows Forms control, filling the page.
	/// </summary>
	public class WinFormWizardPageHostControl : UserControl, IWizardControl
	{
		public WinFormWizardPageHostControl(Control hostedControl)
		{
			HostedControl = hostedControl;
			hostedControl.Dock = DockStyle.Fill;
			Controls.Add(hostedControl);
		}

		public Control HostedControl { get; }
	}
}
