using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.PerfectMatch
{
	/// <summary>
	/// The new project wizard's bilingual files page (perfect match, where the licence allows it): the bilingual reference
	/// files of the source files of the project the first page made, added to the project as the user picks them; the
	/// preparation saves them with the project.
	/// </summary>
	public class ProjectBilingualFilesWizardPage : AbstractInternalWizardPage<IProjectWizardData>
	{
		private readonly ProjectBilingualFilesControl _control = new ProjectBilingualFilesControl();

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
			if (_control.Project != Site.Data.Project)
			{
				_control.Project = Site.Data.Project;
			}
		}

		public override bool OnNext()
		{
			return true;
		}

		public override void Dispose()
		{
			_control.Dispose();
		}
	}
}
