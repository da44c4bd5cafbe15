using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Desktop.Platform.Wizard
{
	/// <summary>
	/// WPF host of a plug-in wizard page's view; the wrapper sets the view as Content and the
	/// page's view model as DataContext.
	/// </summary>
	public class CustomWizardPageWrapperView : UserControl, IWizardControl
	{
		public void Dispose()
		{
			DataContext = null;
			Content = null;
		}
	}
}
