using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.ProjectMigrationSummary
{
	/// <summary>
	/// The summary page's view over its ProjectMigrationSummaryViewModel.
	/// </summary>
	public partial class ProjectMigrationSummaryView : UserControl, IWizardControl
	{
		public ProjectMigrationSummaryView()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
		}
	}
}
