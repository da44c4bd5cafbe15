using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.TranslationMemoryManager.Repository;
using Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// A file-based memory in the translation memory manager, with its one language direction, which the manager's
	/// service opens for maintenance.
	/// </summary>
	internal class FileBasedTranslationMemoryManagementObject : AbstractTranslationMemoryManagementObject, IFileBasedTranslationMemoryManagementObject, IRemoveableManagementObject
	{
		private readonly ITranslationMemoryInfo _repositoryInfo;
		private readonly ITranslationMemoryRepository _repository;
		private readonly TranslationMemoryManagementService _service;
		private TranslationMemoryLanguageDirectionManagementObject[] _languageDirections;

		public FileBasedTranslationMemoryManagementObject(FileBasedTranslationMemory translationMemory, ITranslationMemoryInfo repositoryInfo,
			ITranslationMemoryRepository repository, TranslationMemoryManagementService service)
		{
			TranslationMemory = translationMemory;
			_repositoryInfo = repositoryInfo;
			_repository = repository;
			_service = service;
			_languageDirections = CreateLanguageDirections();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public FileBasedTranslationMemory TranslationMemory { get; private set; }

		ITranslationMemory ITranslationMemoryManagementObject.TranslationMemory => TranslationMemory;

		public string Name => TranslationMemory.Name;

		public string Description => TranslationMemory.Description;

		public Uri Uri => TranslationMemory.Uri;

		public Icon Icon => ImageResources.TranslationMemory;

		public ITranslationMemoryLanguageDirectionManagementObject[] LanguageDirections => _languageDirections;

		/// <summary>
		/// A file-based memory has one language direction, which is what is opened for maintenance.
		/// </summary>
		public ITranslationMemoryLanguageDirectionManagementObject MaintenanceObject => _languageDirections.FirstOrDefault();

		/// <summary>
		/// The memory's fields, with the items of its picklists.
		/// </summary>
		public FieldDefinitionCollection TmFields
		{
			get
			{
				var fields = new FieldDefinitionCollection();
				foreach (Field tmField in TranslationMemory.FieldDefinitions)
				{
					fields.Add((FieldDefinition)tmField);
				}
				return fields;
			}
		}

		public void OpenForMaintenance()
		{
			MaintenanceObject.OpenForMaintenance();
		}

		public void OpenForMaintenance(ITranslationMemoryLanguageDirection languageDirection)
		{
			GetLanguageDirectionManagementObject(languageDirection).OpenForMaintenance();
		}

		public bool HasOpenSessions()
		{
			return _languageDirections.Any(ld => ld.IsOpenForMaintenance);
		}

		/// <summary>
		/// Closes the maintenance sessions of the memory's language directions; unless forced, a session with changes
		/// not committed stays open. True when none is left open.
		/// </summary>
		public bool CloseAllSessions(bool forceClose)
		{
			foreach (TranslationMemoryLanguageDirectionManagementObject languageDirection in _languageDirections)
			{
				if (languageDirection.CurrentMaintenanceSession is MaintenanceSession session)
				{
					_service.CloseMaintenanceSession(session, forceClose);
				}
			}
			return !HasOpenSessions();
		}

		/// <summary>
		/// Rebuilds the fuzzy indexes of every unit, batch by batch.
		/// </summary>
		public bool Reindex()
		{
			ITranslationMemoryLanguageDirection languageDirection = TranslationMemory.LanguageDirections[0];
			var iterator = new RegularIterator();
			while (languageDirection.ReindexTranslationUnits(ref iterator))
			{
			}
			return true;
		}

		/// <summary>
		/// Recomputes the memory's fuzzy index statistics as a job, its progress shown; true when the job completed.
		/// </summary>
		public bool RecomputeStatistics()
		{
			using (var dialog = new JobProgressDialog { AutoHide = JobProgressDialog.AutoHideMode.OnCompletion })
			{
				dialog.Job = GlobalServices.Context.GetService<IJobService>().ScheduleJob(new RecomputeFuzzyIndexStatisticsJobRequest(TranslationMemory, true, false));
				dialog.ShowDialog(StudioPlatform.Studio?.DefaultOwnerWindow);
				return dialog.Job.Status == JobStatus.Completed;
			}
		}

		/// <summary>
		/// Opens the memory's file again, so that what another program changed in it shows.
		/// </summary>
		public override void RefreshTranslationMemory()
		{
			TranslationMemory = new FileBasedTranslationMemory(TranslationMemory.FilePath);
			_languageDirections = CreateLanguageDirections();
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TranslationMemory)));
		}

		public ITranslationMemoryLanguageDirectionManagementObject GetLanguageDirectionManagementObject(ITranslationMemoryLanguageDirection languageDirection)
		{
			return _languageDirections.FirstOrDefault(ld => Equals(ld.LanguageDirection.SourceLanguage, languageDirection.SourceLanguage)
				&& Equals(ld.LanguageDirection.TargetLanguage, languageDirection.TargetLanguage));
		}

		/// <summary>
		/// Takes the memory off the manager's list; its file stays.
		/// </summary>
		public void Remove()
		{
			_service.Remove(this);
		}

		public void ShowPropertiesDialog(IWin32Window ownerWindow)
		{
			ShowPropertiesDialog(ownerWindow, false);
		}

		/// <summary>
		/// Shows the memory's setup pages in its properties dialog; the pages save their changes when it is closed with OK.
		/// </summary>
		public void ShowPropertiesDialog(IWin32Window ownerWindow, bool readOnly)
		{
			var context = new TranslationMemorySetupContext(this) { ReadOnly = readOnly };
			var category = new SettingsPageCategoryReference(new TranslationMemorySetupPageCategory(), "TranslationMemorySetup_Category",
				StringResources.TranslationMemorySetup_Category, StringResources.TranslationMemorySetup_Category_Description);
			ISettingsControl settings = StudioPluginManager.Resolve<ISettingsDialogFactory>().CreateSettingsControl(context, category, null, null, null);
			using (var dialog = new TranslationMemoryPropertiesForm(settings, Name))
			{
				if (dialog.ShowDialog(ownerWindow) == DialogResult.OK)
				{
					PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Description)));
				}
			}
		}

		private TranslationMemoryLanguageDirectionManagementObject[] CreateLanguageDirections()
		{
			return TranslationMemory.LanguageDirections
				.Select(ld => new TranslationMemoryLanguageDirectionManagementObject(this, ld, _repositoryInfo, _repository, _service))
				.ToArray();
		}
	}
}
