/*
 * Wizard page that shows the summary view. Each time the page is shown, the view gets a new view
 * model built from the wizard's shared data, so changes made on earlier pages appear. Next and
 * Finish always return true.
 */
using Garletor.Desktop.Platform.Controls.Summary;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectSummary.ViewModel;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectSummary.Page
{
	/// <summary>
	/// The new project wizard's summary of the project it made, built anew each time the page shows.
	/// </summary>
	public class ProjectSummaryWizardPage : AbstractInternalWizardPage<IProjectWizardData>
	{
		private readonly ProjectSummaryView _view = new ProjectSummaryView();

		public override IWizardControl GetControl()
		{
			return _view;
		}

		public override void OnShow(bool first, bool back)
		{
			// The cast throws InvalidCastException unless the wizard's data also implements
			// ISummaryData.
			_view.DataContext = new ProjectSummaryViewModel((ISummaryData)Site.Data);
		}

		public override bool OnNext()
		{
			return true;
		}

		public override bool OnFinish()
		{
			return true;
		}

		public override void Dispose()
		{
			_view.Dispose();
		}
	}
}
