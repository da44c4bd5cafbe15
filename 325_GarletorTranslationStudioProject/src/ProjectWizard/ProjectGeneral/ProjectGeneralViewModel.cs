using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectGeneral
{
	/// <summary>
	/// The new project wizard's general page: the details of the project the wizard made, written to it when the
	/// page is left.
	/// </summary>
	public class ProjectGeneralViewModel : AbstractProjectDetailsViewModel, IWizardPageViewModel
	{
		public ProjectGeneralViewModel(IProject project, ICustomersProvider customersProvider)
			: base(project, customersProvider, project.Settings.GetSettingsGroup<SourceContentSettings>(),
				project.Settings.GetSettingsGroup<ReturningPackageSettings>(), true)
		{
			Project = project;
		}

		/// <summary>
		/// The project whose details the page shows.
		/// </summary>
		public IProject Project { get; }

		public void Load()
		{
		}

		public override bool Validate()
		{
			return true;
		}

		public void Save()
		{
			UpdateProject();
		}

		public override void UpdateProject()
		{
			Project.DueDate = GetDueDateFomDateAndTime();
			Project.ChangeCustomer(SelectedCustomer?.Customer);
		}

		public void ClearErrors()
		{
		}

		public void Dispose()
		{
		}
	}
}
