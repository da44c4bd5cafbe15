using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectGeneral
{
	/// <summary>
	/// The project's details (description, due date, customer, source content and package options), as the new
	/// project wizard's general page and the project details settings page show them.
	/// </summary>
	public partial class ProjectGeneralView : UserControl, IWizardControl
	{
		public ProjectGeneralView()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
		}
	}
}
