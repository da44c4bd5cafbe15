using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.Terminology;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.Termbases
{
	/// <summary>
	/// The new project wizard's termbases page: the termbases of the project the first page made (a copy of its termbase
	/// configuration, made anew when the first page makes the project anew), picked, ordered and enabled in the project
	/// termbases control; leaving the page gives them to the project, which the preparation saves.
	/// </summary>
	public class ProjectTermbasesWizardPage : AbstractInternalWizardPage<IProjectWizardData>
	{
		private readonly ProjectTermbasesControl _control = new ProjectTermbasesControl();
		private IProject _project;

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
			if (_project == Site.Data.Project)
			{
				return;
			}
			_project = Site.Data.Project;
			_control.Model = _project.TermbaseConfiguration.Copy();
		}

		public override bool OnNext()
		{
			if (_project != null)
			{
				_project.TermbaseConfiguration = _control.Model.Copy();
			}
			return true;
		}

		public override void Dispose()
		{
			_control.Dispose();
		}
	}
}
