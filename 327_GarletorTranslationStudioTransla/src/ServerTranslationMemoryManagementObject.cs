using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Settings;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.Repository;
using Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties;
using TmProperties = Garletor.LanguagePlatform.TranslationMemoryApi.TranslationMemoryProperties;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// A memory on a translation memory server in the translation memory manager (the API's
	/// <see cref="Api.TranslationMemoryManager.ServerBasedTranslationMemoryManagementObject"/>), with a language
	/// direction object for each of its directions, which the manager's service opens for maintenance. Every change
	/// goes to the server through the memory's translation memory client.
	/// </summary>
	internal class ServerTranslationMemoryManagementObject : AbstractTranslationMemoryManagementObject,
		Api.TranslationMemoryManager.ServerBasedTranslationMemoryManagementObject, IServerBasedTranslationMemoryManagementObject, IRemoveableManagementObject
	{
		private readonly ITranslationMemoryInfo _repositoryInfo;
		private readonly ITranslationMemoryRepository _repository;
		private readonly TranslationMemoryManagementService _service;
		private TranslationMemoryLanguageDirectionManagementObject[] _languageDirections;

		public ServerTranslationMemoryManagementObject(ServerBasedTranslationMemory translationMemory, ITranslationMemoryInfo repositoryInfo,
			ITranslationMemoryRepository repository, TranslationMemoryManagementService service)
		{
			TranslationMemory = translationMemory;
			_repositoryInfo = repositoryInfo;
			_repository = repository;
			_service = service;
			_languageDirections = CreateLanguageDirections();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public ServerBasedTranslationMemory TranslationMemory { get; private set; }

		ITranslationMemory ITranslationMemoryManagementObject.TranslationMemory => TranslationMemory;

		public string Name => TranslationMemory.Name;

		public string Description => TranslationMemory.Description;

		public Uri Uri => TranslationMemory.Uri;

		public Icon Icon => ImageResources.NewServerBasedTranslationMemory;

		public ITranslationMemoryLanguageDirectionManagementObject[] LanguageDirections => _languageDirections;

		/// <summary>The direction opened for maintenance when the memory itself is: its first.</summary>
		public ITranslationMemoryLanguageDirectionManagementObject MaintenanceObject => _languageDirections.FirstOrDefault();

		/// <summary>The fields of the memory's fields template, with the items of their picklists.</summary>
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
			MaintenanceObject?.OpenForMaintenance();
		}

		public void OpenForMaintenance(ITranslationMemoryLanguageDirection languageDirection)
		{
			GetLanguageDirectionManagementObject(languageDirection)?.OpenForMaintenance();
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

		/// <summary>Has the server index the memory's units again, in its own time.</summary>
		public bool Reindex()
		{
			ITranslationMemoryLanguageDirection languageDirection = _languageDirections.FirstOrDefault()?.LanguageDirection;
			if (languageDirection == null)
			{
				return false;
			}
			var iterator = new RegularIterator();
			languageDirection.ReindexTranslationUnits(ref iterator);
			return true;
		}

		/// <summary>The server recomputes the memory's fuzzy index statistics before it answers.</summary>
		public bool RecomputeStatistics()
		{
			TranslationMemory.RecomputeFuzzyIndexStatistics();
			return true;
		}

		/// <summary>Reads the memory from the server again, so that what others changed in it shows.</summary>
		public override void RefreshTranslationMemory()
		{
			ServerBasedTranslationMemory refreshed = TranslationMemory.TranslationProviderServer.GetTranslationMemory(TranslationMemory.Id,
				TmProperties.LanguageDirections | TmProperties.Fields);
			if (refreshed != null)
			{
				TranslationMemory = refreshed;
			}
			_languageDirections = CreateLanguageDirections();
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TranslationMemory)));
		}

		public ITranslationMemoryLanguageDirectionManagementObject GetLanguageDirectionManagementObject(ITranslationMemoryLanguageDirection languageDirection)
		{
			return _languageDirections.FirstOrDefault(ld => Equals(ld.LanguageDirection.SourceLanguage, languageDirection.SourceLanguage)
				&& Equals(ld.LanguageDirection.TargetLanguage, languageDirection.TargetLanguage));
		}

		/// <summary>
		/// Deletes the memory on the server (its sessions closed first) and takes it off the manager's list; false when
		/// a session with changes not committed stays open.
		/// </summary>
		public bool Delete()
		{
			if (!CloseAllSessions(false))
			{
				return false;
			}
			TranslationMemory.Delete();
			_service.Remove(this);
			return true;
		}

		/// <summary>
		/// Deletes one language direction of the memory on the server (its session closed first); a memory keeps at
		/// least one, and false is given for its last.
		/// </summary>
		public bool DeleteLanguageDirection(ITranslationMemoryLanguageDirectionManagementObject languageDirectionManagementObject)
		{
			if (_languageDirections.Length < 2)
			{
				return false;
			}
			if (languageDirectionManagementObject.CurrentMaintenanceSession is MaintenanceSession session
				&& !_service.CloseMaintenanceSession(session, false))
			{
				return false;
			}
			ServerBasedTranslationMemoryLanguageDirection direction = TranslationMemory.GetLanguageDirection(languageDirectionManagementObject.LanguagePair);
			TranslationMemory.LanguageDirections.Remove(direction);
			TranslationMemory.Save();
			_languageDirections = CreateLanguageDirections();
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LanguageDirections)));
			return true;
		}

		/// <summary>Takes the memory off the manager's list; it stays on its server.</summary>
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
			var context = new TranslationMemorySetupContext(this) { ReadOnly = readOnly || TranslationMemory.IsReadOnly };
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
