using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;
using Garletor.TranslationStudio.TranslationMemoryManager.Repository;
using ITranslationMemoryInfo = Garletor.TranslationStudio.TranslationMemoryManager.Repository.ITranslationMemoryInfo;
using Garletor.TranslationStudio.TranslationMemoryManager.Settings;
using Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.OpenTranslationMemoryWizard.ServerBased;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// The translation memory manager's service: the memories it lists, kept in the manager's repository from
	/// one start of the program to the next, and opened again when the service starts (file-based memories
	/// whose file is still there), with the user's maintenance view settings.
	/// A file-based memory is created by the creation wizard the dialog launcher shows, whose last page runs
	/// <see cref="TranslationMemoryWizard.FileBasedTranslationMemoryWizardData.CreateTranslationMemoryJobRequest"/>.
	/// A language direction opened for maintenance is searched and edited in a <see cref="MaintenanceSession"/> the
	/// service keeps (the last opened or activated is the active one).
	/// It also lists the file-based language resource groups (language resources templates in files of their own)
	/// the user opened, kept in the repository too and opened again when the service starts.
	/// A new language resource group is made in the language resource settings window and saved in the file the
	/// user picks.
	/// A memory on a translation memory server is created by the server memory creation wizard (its last page runs
	/// <see cref="ServerBasedTranslationMemoryWizardData.CreateTranslationMemoryJobRequest"/>, through the server's
	/// translation memory client), or opened by the open server memory wizard, and listed as a
	/// <see cref="ServerTranslationMemoryManagementObject"/> (kept in the repository too, by its address; it is
	/// listed again at the next start only when opened again, since opening it asks the server).
	/// </summary>
	internal class TranslationMemoryManagementService : AbstractService, ITranslationMemoryManagementService
	{
		private readonly ITranslationMemoryRepositoryFactory _repositoryFactory;
		private readonly IUserSettingsService _userSettingsService;
		private readonly ITMManagementServiceDialogLauncher _dialogLauncher;
		private readonly List<ITranslationMemoryManagementObject> _translationMemories = new List<ITranslationMemoryManagementObject>();
		private readonly List<ILanguageResourceGroupTemplateManagementObject> _languageResourceGroups = new List<ILanguageResourceGroupTemplateManagementObject>();
		private readonly List<IMaintenanceSession> _maintenanceSessions = new List<IMaintenanceSession>();
		private ITranslationMemoryRepository _repository;
		private IMaintenanceSession _activeMaintenanceSession;

		public TranslationMemoryManagementService(ITranslationMemoryRepositoryFactory repositoryFactory, IUserSettingsService userSettingsService,
			ITMManagementServiceDialogLauncher dialogLauncher)
		{
			_repositoryFactory = repositoryFactory;
			_userSettingsService = userSettingsService;
			_dialogLauncher = dialogLauncher;
		}

		public event EventHandler ActiveMaintenanceSessionChanged;

		/// <summary>
		/// The maintenance session opened or activated last; null when none is open.
		/// </summary>
		public IMaintenanceSession ActiveMaintenanceSession
		{
			get { return _activeMaintenanceSession; }
			set
			{
				if (ReferenceEquals(value, _activeMaintenanceSession))
				{
					return;
				}
				if (value != null && !_maintenanceSessions.Contains(value))
				{
					throw new ArgumentException("The maintenance session is not open in the manager.", nameof(value));
				}
				_activeMaintenanceSession = value;
				ActiveMaintenanceSessionChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public MaintenanceSessionCollection MaintenanceSessions => new MaintenanceSessionCollection(_maintenanceSessions);

		public ITranslationMemoryMaintenanceSettings MaintenanceSettings =>
			_userSettingsService.UserSettings.GetSettingsGroup<TranslationMemoryMaintenanceSettings>();

		/// <summary>
		/// The manager's view, once the program's window has made it.
		/// </summary>
		public ITranslationMemoryManagerView TranslationMemoryManagerView { get; internal set; }

		/// <summary>
		/// Raised when a memory is added to the manager's list or taken off it.
		/// </summary>
		internal event EventHandler TranslationMemoriesChanged;

		/// <summary>
		/// Raised when a language resource group is added to the manager's list or taken off it.
		/// </summary>
		internal event EventHandler LanguageResourceGroupsChanged;

		/// <summary>
		/// Raised when a maintenance session is opened or closed.
		/// </summary>
		internal event EventHandler MaintenanceSessionsChanged;

		public TranslationMemoryManagementObjectCollection TranslationMemories => new TranslationMemoryManagementObjectCollection(_translationMemories);

		public LanguageResourceGroupManagementObjectCollection LanguageResourceGroups => new LanguageResourceGroupManagementObjectCollection(_languageResourceGroups);

		private ITranslationMemoryRepository Repository => _repository ?? (_repository = _repositoryFactory.OpenTranslationMemoryRepository());

		/// <summary>
		/// Opens the file-based memories the repository lists whose files are still there.
		/// </summary>
		protected override void OnStart()
		{
			foreach (ITranslationMemoryInfo info in Repository.TranslationMemories.ToList())
			{
				if (info.FilePath != null && File.Exists(info.FilePath) && TranslationMemories[info.Uri] == null)
				{
					_translationMemories.Add(new FileBasedTranslationMemoryManagementObject(new FileBasedTranslationMemory(info.FilePath), info, Repository, this));
				}
			}
			foreach (IFileBasedLanguageResourceGroupInfo info in Repository.LanguageResourceGroups.ToList())
			{
				if (File.Exists(info.FilePath) && LanguageResourceGroups[info.FilePath] == null)
				{
					try
					{
						_languageResourceGroups.Add(new FileBasedLanguageResourceGroupTemplateManagementObject(new FileBasedLanguageResourcesTemplate(info.FilePath), this));
					}
					catch (InvalidDataException)
					{
						// The file no longer holds a group: it is not listed (and stays in the repository, as a
						// memory whose file is gone does).
					}
				}
			}
		}

		protected override void OnStop()
		{
			_repository?.Save();
		}

		/// <summary>
		/// The manager's entry of the memory, added when it is a file-based memory not listed yet; null for
		/// another memory the manager does not list.
		/// </summary>
		public ITranslationMemoryManagementObject GetTranslationMemoryManagementObject(ITranslationMemory translationMemory)
		{
			ITranslationMemoryManagementObject existing = TranslationMemories[translationMemory.Uri];
			if (existing != null || !(translationMemory is FileBasedTranslationMemory fileBasedTranslationMemory))
			{
				return existing;
			}
			return Add(fileBasedTranslationMemory);
		}

		/// <summary>
		/// Opens the memory in the file and lists it (and keeps it in the repository); a memory listed already is
		/// given back as it is.
		/// </summary>
		public ITranslationMemoryManagementObject OpenFileBasedTranslationMemory(string filePath)
		{
			ITranslationMemoryManagementObject existing = TranslationMemories[FileBasedTranslationMemory.GetFileBasedTranslationMemoryUri(filePath)];
			if (existing != null)
			{
				return existing;
			}
			if (!File.Exists(filePath))
			{
				throw new FileNotFoundException(string.Format(StringResources.OpenTranslationMemory_FileNotFound, filePath), filePath);
			}
			return Add(new FileBasedTranslationMemory(filePath));
		}

		/// <summary>
		/// Takes the memory off the manager's list and out of its repository; its file stays.
		/// </summary>
		internal void Remove(ITranslationMemoryManagementObject translationMemory)
		{
			if (_translationMemories.Remove(translationMemory))
			{
				Repository.RemoveTranslationMemory(translationMemory.Uri);
				Repository.Save();
				TranslationMemoriesChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		private ITranslationMemoryManagementObject Add(FileBasedTranslationMemory translationMemory)
		{
			ITranslationMemoryInfo info = Repository.AddTranslationMemory(translationMemory.Uri);
			Repository.Save();
			var managementObject = new FileBasedTranslationMemoryManagementObject(translationMemory, info, Repository, this);
			_translationMemories.Add(managementObject);
			TranslationMemoriesChanged?.Invoke(this, EventArgs.Empty);
			return managementObject;
		}

		/// <summary>
		/// Opens the language direction in a maintenance session, the page size from the maintenance settings, and
		/// searches its first page; a direction open already has its session made the active one.
		/// </summary>
		internal IMaintenanceSession OpenMaintenanceSession(ITranslationMemoryLanguageDirectionManagementObject languageDirection)
		{
			IMaintenanceSession session = languageDirection.CurrentMaintenanceSession;
			if (session == null)
			{
				var newSession = new MaintenanceSession(languageDirection, MaintenanceSettings.NumberOfTranslationUnitsToDisplay.Value);
				_maintenanceSessions.Add(newSession);
				newSession.SearchFirstPage();
				session = newSession;
				MaintenanceSessionsChanged?.Invoke(this, EventArgs.Empty);
			}
			ActiveMaintenanceSession = session;
			return session;
		}

		/// <summary>
		/// Closes the session; unless forced, a session with changes not committed stays open. True when it was
		/// closed. Another open session becomes the active one when the active one closes.
		/// </summary>
		internal bool CloseMaintenanceSession(MaintenanceSession session, bool force)
		{
			if (session.HasPendingChanges && !force)
			{
				return false;
			}
			session.CancelPendingChanges();
			_maintenanceSessions.Remove(session);
			if (ReferenceEquals(_activeMaintenanceSession, session))
			{
				ActiveMaintenanceSession = _maintenanceSessions.LastOrDefault();
			}
			session.Dispose();
			MaintenanceSessionsChanged?.Invoke(this, EventArgs.Empty);
			return true;
		}

		public bool CloseAllMaintenanceSessions(ITranslationMemoryManagementObject translationMemory, bool force)
		{
			return translationMemory.CloseAllSessions(force);
		}

		/// <summary>
		/// The server memories the user picks in the selection dialog (of the language pairs given, when given); null
		/// when the user cancels.
		/// </summary>
		public IEnumerable<ITranslationMemory> SelectServerBasedTranslationMemoryList(LanguagePair[] languagePairs)
		{
			return _dialogLauncher.ShowSelectServerBasedTranslationMemoryList(StudioPluginManager.Resolve<IServerConnectionService>(), languagePairs);
		}

		/// <summary>
		/// Opens the server memory the user picks in the open server memory wizard and lists it (its direction picked
		/// opened for maintenance); null when the user cancels.
		/// </summary>
		public ITranslationMemoryManagementObject OpenServerBasedTranslationMemory()
		{
			var data = new OpenServerBasedTmWizardData { ServerConnectionService = StudioPluginManager.Resolve<IServerConnectionService>() };
			if (!_dialogLauncher.ShowOpenServerBasedTranslationMemory(data) || data.SelectedTranslationMemory == null)
			{
				return null;
			}
			ITranslationMemoryManagementObject translationMemory = OpenServerBasedTranslationMemory(data.SelectedTranslationMemory);
			if (data.SelectedLanguageDirection != null)
			{
				translationMemory.OpenForMaintenance(data.SelectedLanguageDirection);
			}
			return translationMemory;
		}

		/// <summary>
		/// Lists the server memory (and keeps it in the repository); a memory listed already is given back as it is.
		/// </summary>
		internal ITranslationMemoryManagementObject OpenServerBasedTranslationMemory(ServerBasedTranslationMemory translationMemory)
		{
			ITranslationMemoryManagementObject existing = TranslationMemories[translationMemory.Uri];
			if (existing != null)
			{
				return existing;
			}
			ITranslationMemoryInfo info = Repository.AddTranslationMemory(translationMemory.Uri);
			Repository.Save();
			var managementObject = new ServerTranslationMemoryManagementObject(translationMemory, info, Repository, this);
			_translationMemories.Add(managementObject);
			TranslationMemoriesChanged?.Invoke(this, EventArgs.Empty);
			return managementObject;
		}

		public ITranslationMemoryManagementObject CreateTranslationMemory(bool allowOverwrite)
		{
			return CreateTranslationMemory(new FileBasedTranslationMemoryWizardData(this) { AllowOverwrite = allowOverwrite });
		}

		public ITranslationMemoryManagementObject CreateTranslationMemory(CultureInfo sourceLanguage, CultureInfo targetLanguage, bool canChangeLanguages, bool allowOverwrite)
		{
			return CreateTranslationMemory(new FileBasedTranslationMemoryWizardData(this)
			{
				SourceLanguage = sourceLanguage,
				TargetLanguage = targetLanguage,
				CanChangeLanguages = canChangeLanguages,
				AllowOverwrite = allowOverwrite
			});
		}

		/// <summary>
		/// The wizard offers the language directions given; the first is chosen to start with.
		/// </summary>
		public ITranslationMemoryManagementObject CreateTranslationMemory(ILanguageDirection[] languageDirections, bool allowOverwrite)
		{
			ILanguageDirection first = languageDirections.FirstOrDefault();
			return CreateTranslationMemory(new FileBasedTranslationMemoryWizardData(this)
			{
				AvailableLanguageDirections = languageDirections,
				SourceLanguage = first?.SourceLanguage.CultureInfo,
				TargetLanguage = first?.TargetLanguage.CultureInfo,
				AllowOverwrite = allowOverwrite
			});
		}

		/// <summary>
		/// A new memory for the language direction, with the settings of the direction's memory.
		/// </summary>
		public ITranslationMemoryManagementObject CreateTranslationMemory(ITranslationMemoryLanguageDirectionManagementObject fromLanguageDirection)
		{
			var data = new FileBasedTranslationMemoryWizardData(this)
			{
				SourceLanguage = fromLanguageDirection.LanguagePair.SourceCulture,
				TargetLanguage = fromLanguageDirection.LanguagePair.TargetCulture,
				CanChangeLanguages = false
			};
			data.TemplateTranslationMemory = fromLanguageDirection.TranslationMemory;
			return CreateTranslationMemory(data);
		}

		/// <summary>
		/// Shows the creation wizard; the memory it created, listed in the manager, or null when it was cancelled.
		/// </summary>
		private ITranslationMemoryManagementObject CreateTranslationMemory(FileBasedTranslationMemoryWizardData data)
		{
			return _dialogLauncher.ShowCreateTranslationMemory(data) ? data.TranslationMemory : null;
		}

		public ITranslationMemoryManagementObject CreateServerBasedTranslationMemory(Uri serverUri, string organizationPath)
		{
			return CreateServerBasedTranslationMemory(new ServerBasedTranslationMemoryWizardData(this) { Server = serverUri, OrganizationPath = organizationPath });
		}

		public ITranslationMemoryManagementObject CreateServerBasedTranslationMemory(CultureInfo sourceLanguage, CultureInfo targetLanguage, Uri serverUri, string organizationPath)
		{
			return CreateServerBasedTranslationMemory(new ServerBasedTranslationMemoryWizardData(this)
			{
				Server = serverUri,
				OrganizationPath = organizationPath,
				TranslationMemoryLanguageDirections = new[] { new LanguagePair(sourceLanguage, targetLanguage) },
				CanChangeLanguages = false
			});
		}

		/// <summary>
		/// The wizard offers the language directions given, all chosen to start with.
		/// </summary>
		public ITranslationMemoryManagementObject CreateServerBasedTranslationMemory(ILanguageDirection[] languageDirections, Uri serverUri, string organizationPath)
		{
			return CreateServerBasedTranslationMemory(new ServerBasedTranslationMemoryWizardData(this)
			{
				Server = serverUri,
				OrganizationPath = organizationPath,
				AvailableLanguageDirections = languageDirections,
				TranslationMemoryLanguageDirections = languageDirections
					.Select(ld => new LanguagePair(ld.SourceLanguage.CultureInfo, ld.TargetLanguage.CultureInfo)).ToArray()
			});
		}

		/// <summary>
		/// A new server memory for the language direction, with the settings of the direction's memory (and its
		/// server, organization and templates when that is a server memory).
		/// </summary>
		public ITranslationMemoryManagementObject CreateServerBasedTranslationMemory(ITranslationMemoryLanguageDirectionManagementObject fromLanguageDirection)
		{
			var data = new ServerBasedTranslationMemoryWizardData(this)
			{
				TranslationMemoryLanguageDirections = new[] { fromLanguageDirection.LanguagePair },
				CanChangeLanguages = false
			};
			if (fromLanguageDirection.TranslationMemory is ServerBasedTranslationMemory serverBasedTranslationMemory)
			{
				data.TranslationProviderServer = serverBasedTranslationMemory.TranslationProviderServer;
				data.OrganizationPath = serverBasedTranslationMemory.ParentResourceGroupPath;
			}
			data.TemplateTranslationMemory = fromLanguageDirection.TranslationMemory;
			return CreateServerBasedTranslationMemory(data);
		}

		/// <summary>
		/// Shows the server memory creation wizard; the memory it created, listed in the manager, or null when it was
		/// cancelled.
		/// </summary>
		private ITranslationMemoryManagementObject CreateServerBasedTranslationMemory(ServerBasedTranslationMemoryWizardData data)
		{
			return _dialogLauncher.ShowCreateServerBasedTranslationMemory(data) ? data.TranslationMemory : null;
		}

		/// <summary>
		/// Makes a new language resource group: the dialog launcher shows the language resource settings window for
		/// a new file-based group and then asks where to save it (the group comes back named after its file's path).
		/// The group is saved in that file and listed (and kept in the repository) as an opened one; a group listed
		/// from that file before gives way to it. Null when the user cancels.
		/// </summary>
		public ILanguageResourceGroupTemplateManagementObject CreateLanguageResourceGroup()
		{
			var template = (FileBasedLanguageResourcesTemplate)_dialogLauncher.ShowCreateLanguageResourceGroup(GlobalServices.MessageService);
			if (template == null)
			{
				return null;
			}
			string filePath = Path.GetFullPath(template.Name);
			template.SaveAs(filePath);
			ILanguageResourceGroupTemplateManagementObject overwritten = LanguageResourceGroups[filePath];
			if (overwritten != null)
			{
				Remove(overwritten);
			}
			return OpenLanguageResourceGroup(filePath);
		}

		/// <summary>
		/// Opens the language resource group in the file and lists it (and keeps it in the repository); a group
		/// listed already is given back as it is. A file that holds no group throws <see cref="InvalidDataException"/>.
		/// </summary>
		public ILanguageResourceGroupTemplateManagementObject OpenLanguageResourceGroup(string filePath)
		{
			string fullPath = Path.GetFullPath(filePath);
			ILanguageResourceGroupTemplateManagementObject existing = LanguageResourceGroups[fullPath];
			if (existing != null)
			{
				return existing;
			}
			var languageResourceGroup = new FileBasedLanguageResourceGroupTemplateManagementObject(new FileBasedLanguageResourcesTemplate(fullPath), this);
			Repository.AddLanguageResourceGroup(fullPath);
			Repository.Save();
			_languageResourceGroups.Add(languageResourceGroup);
			LanguageResourceGroupsChanged?.Invoke(this, EventArgs.Empty);
			return languageResourceGroup;
		}

		/// <summary>
		/// Opens the language resource groups in the files the user picks; nothing happens when the user cancels.
		/// The groups that open are listed; the files that hold none are named in the
		/// <see cref="InvalidDataException"/> thrown after them.
		/// </summary>
		public void OpenLanguageResourceGroups()
		{
			string[] filePaths = _dialogLauncher.ShowOpenLanguageResourceGroups();
			var errors = new List<string>();
			foreach (string filePath in filePaths ?? new string[0])
			{
				try
				{
					OpenLanguageResourceGroup(filePath);
				}
				catch (Exception ex) when (ex is InvalidDataException || ex is IOException || ex is UnauthorizedAccessException)
				{
					errors.Add(ex.Message);
				}
			}
			if (errors.Count > 0)
			{
				throw new InvalidDataException(string.Join(Environment.NewLine, errors));
			}
		}

		/// <summary>
		/// Takes the group off the manager's list and out of its repository; its file stays.
		/// </summary>
		internal void Remove(ILanguageResourceGroupTemplateManagementObject languageResourceGroup)
		{
			if (_languageResourceGroups.Remove(languageResourceGroup))
			{
				Repository.RemoveLanguageResourceGroup(languageResourceGroup.FilePath);
				Repository.Save();
				LanguageResourceGroupsChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
