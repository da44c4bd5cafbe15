using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectSummary.Page
{
	/// <summary>
	/// The sections of the new project wizard's summary.
	/// </summary>
	public partial class ProjectSummaryView : UserControl, IWizardControl
	{
		public ProjectSummaryView()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
		}
	}
}
