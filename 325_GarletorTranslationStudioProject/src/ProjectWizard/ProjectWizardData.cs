using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Desktop.Platform.Controls.Summary;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.TranslationResourcesApi.TM;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectSummary;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard
{
	/// <summary>
	/// What the new project wizard's pages share: the project the first page makes in the projects provider (from
	/// the template or the earlier project the user picked), its name and the files and folders the wizard was
	/// started with. Finishing saves the project and makes it the studio's current project; cancelling deletes the
	/// project the wizard made.
	/// </summary>
	public class ProjectWizardData : AbstractWizardData, IProjectWizardData, ISummaryData
	{
		private IProject _project;
		private string _projectName;
		private string _selectedProjectTemplate;
		private string _selectedReferenceProject;

		public ProjectWizardData(IProjectManagementService projectManagementService, ITranslationProviderCache translationProviderCache,
			ITranslationProviderCredentialStore translationProviderCredentialStore, IEnumerable<IMultiTmLanguageDirectionFactory> multiTmLanguageDirectionFactories)
		{
			ProjectManagementService = projectManagementService;
			TranslationProviderCache = translationProviderCache;
			TranslationProviderCredentialStore = translationProviderCredentialStore;
			MultiTmLanguageDirectionFactories = multiTmLanguageDirectionFactories ?? new IMultiTmLanguageDirectionFactory[0];
		}

		public event EventHandler ProjectChanged;

		public event EventHandler ProjectNameChanged;

		public event EventHandler ProjectTemplateChanged;

		public event EventHandler ReferenceProjectChanged;

		public IProjectManagementService ProjectManagementService { get; }

		public IProjectsProvider ProjectsProvider => ProjectManagementService.ProjectsProvider;

		/// <summary>
		/// The studio's projects provider in the project API's older form, which pages that make projects by name use.
		/// </summary>
		public IProjectServer ProjectServer => ProjectsProvider;

		public IProject Project
		{
			get { return _project; }
			set
			{
				if (_project == value)
				{
					return;
				}
				_project = value;
				ProjectChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public string ProjectName
		{
			get { return _projectName; }
			set
			{
				if (_projectName == value)
				{
					return;
				}
				_projectName = value;
				ProjectNameChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The project's folder once it is made; before, the folder of that name in the studio's projects folder.
		/// </summary>
		public string ProjectLocation => _project?.LocalDataFolder
			?? (string.IsNullOrEmpty(_projectName) ? CommonPaths.DefaultProjectsLocation : Path.Combine(CommonPaths.DefaultProjectsLocation, _projectName));

		public string SelectedProjectTemplate
		{
			get { return _selectedProjectTemplate; }
			set
			{
				if (_selectedProjectTemplate == value)
				{
					return;
				}
				_selectedProjectTemplate = value;
				ProjectTemplateChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public string SelectedReferenceProject
		{
			get { return _selectedReferenceProject; }
			set
			{
				if (_selectedReferenceProject == value)
				{
					return;
				}
				_selectedReferenceProject = value;
				ReferenceProjectChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public IComplexTaskTemplate TaskTemplate { get; set; }

		/// <summary>
		/// The summary of the project as it stands: its details, files, translation resources and termbases.
		/// </summary>
		public IList<SummarySection> SummarySections => new ProjectDetailSectionBuilder(this).Build();

		public List<string> DropFiles { get; } = new List<string>();

		public List<string> AddFiles { get; } = new List<string>();

		public List<string> AddFolders { get; } = new List<string>();

		public ITranslationProviderCache TranslationProviderCache { get; }

		public ITranslationProviderCredentialStore TranslationProviderCredentialStore { get; }

		public IEnumerable<IMultiTmLanguageDirectionFactory> MultiTmLanguageDirectionFactories { get; }

		/// <summary>
		/// Saves the project the wizard made and makes it the current project of the studio's list.
		/// </summary>
		public override void OnFinish()
		{
			if (_project == null)
			{
				return;
			}
			_project.Save();
			ProjectManagementService.SaveChanges();
			ProjectManagementService.RefreshProjects();
			ProjectManagementService.CurrentProject = _project;
		}

		/// <summary>
		/// Deletes the project the wizard made, with its folder.
		/// </summary>
		public override void OnCancel()
		{
			if (_project == null)
			{
				return;
			}
			_project.Delete();
			Project = null;
		}
	}
}
