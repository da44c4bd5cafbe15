using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Interop;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.ProjectManagement.ProjectOperations;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard;
using Garletor.TranslationStudio.ProjectManagement.TaskSequences;
using Garletor.TranslationStudio.ProjectManagement.Users;
using Garletor.Platform.UI.Command;
using Microsoft.Extensions.Logging;
using Garletor.TranslationResourcesApi.TM;
using Garletor.Versioning;
using Application = Garletor.ProjectApi.Implementation.Application;

namespace Garletor.TranslationStudio.ProjectManagement
{
	/// <summary>
	/// The projects the studio lists: those of the projects provider that the project API keeps for this
	/// user (the first provider its settings file in the version's application data folder lists, else
	/// one in the studio's projects folder), opened when the service is made, with the program's project
	/// operations (<see cref="IProjectOperationsComposer"/>) as the provider's operation factory; the
	/// current project and the default project template among them.
	/// It makes and shows the new project wizard, the project settings dialog, the task sequences dialog and the users
	/// dialog.
	/// </summary>
	public class ProjectManagementService : AbstractService, IProjectManagementService, IProjectAutomationContext
	{
		private const string ProjectApiSettingsFileName = "ProjectApi.xml";
		private const string FilesViewId = "FilesView";
		private const string DefaultProjectTemplateSetting = "DefaultProjectTemplate";

		private readonly IStudioWindow _studioWindow;
		private readonly IProjectOperationsComposer _projectOperationsComposer;
		private readonly IUserSettingsService _userSettingsService;
		private readonly IJobService _jobService;
		private readonly IProjectsProvider _projectsProvider;
		private IProject _currentProject;
		private IProjectListSynchronizer _projectListSynchronizer;

		public ProjectManagementService(IStudioWindow studioWindow, IProjectOperationsComposer projectOperationsComposer,
			IUserSettingsService userSettingsService, IJobService jobService)
		{
			_studioWindow = studioWindow;
			_projectOperationsComposer = projectOperationsComposer;
			_userSettingsService = userSettingsService;
			_jobService = jobService;
			// Opening the projects sets up the server project service's commute server manager, which the views' parts read.
			_projectsProvider = OpenProjectsProvider();
		}

		public event EventHandler CurrentProjectChanged;

		public event EventHandler ProjectsChanged;

		/// <summary>
		/// Setting another project (or none) raises <see cref="CurrentProjectChanged"/>; a listed project whose file is
		/// gone, which can't be worked on, is not made current.
		/// </summary>
		public IProject CurrentProject
		{
			get { return _currentProject; }
			set
			{
				if (_currentProject == value || value is Project { ProjectRepository: Garletor.ProjectApi.Implementation.Repositories.ProjectRepository { IsFileGone: true } })
				{
					return;
				}
				_currentProject = value;
				CurrentProjectChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The provider's projects: those in progress, then the completed ones.
		/// </summary>
		public IProject[] Projects => ProjectsProvider.ActiveProjects.Concat(ProjectsProvider.CompletedProjects).ToArray();

		public IProjectsProvider ProjectsProvider => _projectsProvider;

		/// <summary>
		/// The template the user made the default (kept in the user's settings), else the provider's first.
		/// </summary>
		public IProjectTemplate DefaultProjectTemplate
		{
			get
			{
				return Guid.TryParse(DefaultProjectTemplateGuid.Value, out var guid) && ProjectsProvider.GetProjectTemplate(guid) is IProjectTemplate template
					? template
					: ProjectsProvider.ProjectTemplates.FirstOrDefault();
			}
			set { DefaultProjectTemplateGuid.Value = value == null ? string.Empty : value.Guid.ToString(); }
		}

		public IProjectListSynchronizer ProjectListSynchronizer =>
			_projectListSynchronizer ?? (_projectListSynchronizer = new ProjectListSynchronizer(this));

		public ConcurrentDictionary<string, IProject> ProjectsCurrentlyDownloading { get; } = new ConcurrentDictionary<string, IProject>();

		private Setting<string> DefaultProjectTemplateGuid =>
			_userSettingsService.UserSettings.GetSettingsGroup(typeof(ProjectManagementService).FullName).GetSetting(DefaultProjectTemplateSetting, string.Empty);

		public IProjectsProvider GetProjectsProvider()
		{
			return ProjectsProvider;
		}

		/// <summary>
		/// Tells the list's users that the projects changed; a current project that left the list is
		/// current no longer.
		/// </summary>
		public void RefreshProjects()
		{
			if (_currentProject != null && !Projects.Contains(_currentProject))
			{
				CurrentProject = null;
			}
			ProjectsChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Brings the listed cloud projects up to date; with <paramref name="showProgress"/> as a job of the
		/// job service, which shows its progress.
		/// </summary>
		public void RefreshCloudProjectsList(bool showProgress)
		{
			if (showProgress)
			{
				_jobService.ScheduleJob(new RefreshCloudProjectsJobRequest(ProjectListSynchronizer));
			}
			else
			{
				ProjectListSynchronizer.RefreshProjectsList();
			}
		}

		public void RefreshLanguageCloudProjects(bool showProgress)
		{
			RefreshCloudProjectsList(showProgress);
		}

		public Task RefreshCloudProjectAsync(IProject project)
		{
			return ProjectListSynchronizer.RefreshProjectAsync(project, ProjectManagement.ProjectListSynchronizer.RefreshProjectOperationId);
		}

		/// <summary>
		/// Takes the projects off the provider's list and releases what they hold.
		/// </summary>
		public void CloseProjects(IEnumerable<IProject> projects)
		{
			foreach (var project in projects.OfType<Project>().ToList())
			{
				((ProjectsProvider)project.ProjectsProvider).RemoveProject(project);
				project.Unload();
			}
			RefreshProjects();
		}

		/// <summary>
		/// Writes the provider's list of projects with the changes made to them.
		/// </summary>
		public void SaveChanges()
		{
			ProjectsProvider.Save();
		}

		/// <summary>
		/// Makes the files view the studio window's active view, when the window has one.
		/// </summary>
		public void SwitchToFileView()
		{
			if (_studioWindow.Views.TryGetValue(FilesViewId, out var filesView))
			{
				_studioWindow.ActiveView = filesView;
			}
		}

		/// <summary>
		/// New wizard data over the studio's projects provider, with the program's translation provider cache,
		/// credential store and the multi-memory factories the modules add.
		/// </summary>
		public IProjectWizardData CreateNewProjectWizardData()
		{
			return new ProjectWizardData(this, StudioPluginManager.Resolve<ITranslationProviderCache>(),
				StudioPluginManager.Resolve<ITranslationProviderCredentialStore>(),
				StudioPluginManager.ResolveAllRegistered<IMultiTmLanguageDirectionFactory>().ToList());
		}

		/// <summary>
		/// Builds the local new project wizard over the data (new data when none is given) and shows it over the
		/// studio's window; null, with the licence's message shown, when the licence allows no projects.
		/// </summary>
		public IWizard<IProjectWizardData> ShowProjectWizard(IProjectWizardData projectWizardData)
		{
			var wizard = StudioPluginManager.Resolve<ILocalProjectWizardBuilder>()
				.Build(StudioPluginManager.Resolve<IStudioLicense>(), projectWizardData ?? CreateNewProjectWizardData());
			wizard?.Show(_studioWindow.DefaultOwnerWindow);
			return wizard;
		}

		/// <summary>
		/// The project's settings dialog, with the project settings categories the modules register.
		/// </summary>
		public ISettingsDialog CreateProjectSettingsDialog(IProject project)
		{
			return StudioPluginManager.Resolve<IProjectSettingsDialogBuilder>().CreateProjectSettingsDialog(project);
		}

		/// <summary>
		/// Shows the task sequences dialog over the studio's window; what the user changed is saved with the
		/// projects provider when the dialog is confirmed.
		/// </summary>
		public void ShowManageTaskSequencesDialog()
		{
			var viewModel = new ManageTaskSequencesViewModel(ProjectsProvider);
			var window = new ManageTaskSequencesWindow(viewModel);
			new WindowInteropHelper(window).Owner = _studioWindow.DefaultOwnerWindow?.Handle ?? IntPtr.Zero;
			if (window.ShowDialog() == true)
			{
				viewModel.Save();
			}
		}

		/// <summary>
		/// Shows the users dialog over the provider's users; on OK its changes are applied and kept, and the last user
		/// added comes back.
		/// </summary>
		public bool ShowManageUsersDialog(out IUser newUser)
		{
			newUser = null;
			var window = new UsersDialogWindow();
			UsersDialogViewModel viewModel = null;
			viewModel = new UsersDialogViewModel(ProjectsProvider.UserProvider, _userSettingsService, new OutlookHelper(),
				new RelayCommand(() => window.DialogResult = true), new RelayCommand(() => viewModel.Import()), new HelpCommand(), StudioPluginManager.Resolve<IMessageService>(),
				StudioPluginManager.Resolve<ILogger<UsersDialogViewModel>>());
			window.ViewModel = viewModel;
			new WindowInteropHelper(window).Owner = _studioWindow.DefaultOwnerWindow?.Handle ?? IntPtr.Zero;
			if (window.ShowDialog() != true)
			{
				return false;
			}
			newUser = ApplyUserChanges(viewModel);
			return newUser != null;
		}

		/// <summary>
		/// Applies the users dialog's changes and keeps them; the last user the dialog added, if any.
		/// </summary>
		internal IUser ApplyUserChanges(UsersDialogViewModel viewModel)
		{
			var added = viewModel.Users.Where(record => record.User == null).ToList();
			viewModel.ApplyChanges();
			ProjectsProvider.Save();
			return added.Select(record => record.User).LastOrDefault();
		}

		protected override void OnStop()
		{
			_projectsProvider.Save();
		}

		/// <summary>
		/// Opens the provider and gives it the program's project operations and, through the server project service,
		/// its server clients. The project API converts 2009 projects as it opens them through the project conversion.
		/// </summary>
		private IProjectsProvider OpenProjectsProvider()
		{
			Garletor.ProjectApi.Implementation.Migration.ProjectConverter.Conversion = new Garletor.ProjectApi.ProjectConversion.ProjectFileConversion();
			var application = new Application(new ApplicationRepository(null, Path.Combine(VersionedPaths.UserAppDataPath, ProjectApiSettingsFileName)));
			var providerInfo = application.AllProjectsProviders.FirstOrDefault()
				?? new ProjectsProviderInfo { LocalDataFolder = CommonPaths.DefaultProjectsLocation, UserId = Environment.UserName };
			var provider = (ProjectsProvider)application.GetProjectsProvider(providerInfo);
			provider.ProjectOperationFactory = new ProjectOperationFactory(_projectOperationsComposer.Build());
			// The project server plug-in's server project service (326) hands the provider the clients of its servers.
			var container = StudioPluginManager.Resolve<Garletor.Platform.Interfaces.DI.IContainer>();
			if (container.CanResolve(typeof(IServerProjectService)))
			{
				container.GetInstance<IServerProjectService>().Init(provider);
			}
			return provider;
		}

		/// <summary>
		/// The refresh of the cloud projects as a job.
		/// </summary>
		private class RefreshCloudProjectsJobRequest : AbstractJobRequest
		{
			private readonly IProjectListSynchronizer _projectListSynchronizer;

			public RefreshCloudProjectsJobRequest(IProjectListSynchronizer projectListSynchronizer)
				: base(StringResources.ProjectManagementService_RefreshingCloudProjects)
			{
				_projectListSynchronizer = projectListSynchronizer;
			}

			public override void Execute(IJobExecutionContext context)
			{
				_projectListSynchronizer.RefreshProjectsList();
			}
		}
	}
}
