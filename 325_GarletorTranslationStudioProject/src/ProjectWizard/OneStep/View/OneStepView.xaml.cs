using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.View
{
	/// <summary>
	/// The one-step new project page's view; its files part is the add files control over the page's files model.
	/// </summary>
	public partial class OneStepView : UserControl, IWizardControl
	{
		public OneStepView()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
		}
	}
}
