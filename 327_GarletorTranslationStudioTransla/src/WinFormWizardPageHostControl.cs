using System.Windows.Forms;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// A wizard page's or settings page's control that shows a given Windows Forms control (such as the host of a
	/// WPF view), filling the page.
	/// </summary>
	public class WinFormWizardPageHostControl : UserControl, IWizardControl
	{
		public WinFormWizardPageHostControl(Control hostedControl)
		{
			hostedControl.Dock = DockStyle.Fill;
			Controls.Add(hostedControl);
		}
	}
}
