using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;

namespace Garletor.TranslationStudio.LanguageCloud.Common.ViewModels
{
	/// <summary>
	/// The translation engine picker: lists the engines the cloud offers for the project's languages and location, and
	/// keeps the user's engine across a reload.
	/// </summary>
	public class TranslationEnginesUserControlViewModel : ValidationViewModelBase
	{
		private readonly ITranslationEngineProvider _translationEngineProvider;
		private readonly ILogger _logger;
		private readonly List<string> _permissions;
		private string _lastSelectedTranslationEngineId;

		public TranslationEnginesUserControlViewModel(ITranslationEngineProvider translationEngineProvider, ILogger logger,
			ILanguageCloudUriHelper uriHelper, List<string> permissions)
		{
			_translationEngineProvider = translationEngineProvider;
			_logger = logger;
			_permissions = permissions;
			ErrorsChanged += (sender, e) => PageStatusChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised when the selection or its errors change, so the page can tell whether it is valid.
		/// </summary>
		public event EventHandler PageStatusChanged;

		public ObservableCollection<TranslationEngine> TranslationEngines
		{
			get => Get(() => TranslationEngines);
			private set => Set(() => TranslationEngines, value);
		}

		[Required]
		public TranslationEngine SelectedTranslationEngine
		{
			get => Get(() => SelectedTranslationEngine);
			set
			{
				if (Set(() => SelectedTranslationEngine, value))
				{
					PageStatusChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public bool IsTranslationEnginesUserControlEnabled
		{
			get => Get(() => IsTranslationEnginesUserControlEnabled);
			set => Set(() => IsTranslationEnginesUserControlEnabled, value);
		}

		public bool ShowTimedErrorMessage
		{
			get => Get(() => ShowTimedErrorMessage);
			set => Set(() => ShowTimedErrorMessage, value);
		}

		public void SetLastSelectedTranslationEngineId(string translationEngineId)
		{
			_lastSelectedTranslationEngineId = translationEngineId;
		}

		/// <summary>
		/// Selects the engine last chosen (or the template's), when the list holds it.
		/// </summary>
		public void SelectLastUsedTranslationEngine()
		{
			SelectedTranslationEngine = TranslationEngines?.FirstOrDefault(engine => engine.Id == _lastSelectedTranslationEngineId);
		}

		/// <summary>
		/// The location or the languages changed: the engines listed no longer apply.
		/// </summary>
		public void InvalidateSelection()
		{
			if (SelectedTranslationEngine != null)
			{
				_lastSelectedTranslationEngineId = SelectedTranslationEngine.Id;
			}
			TranslationEngines = null;
			SelectedTranslationEngine = null;
		}

		/// <summary>
		/// Lists the engines for the languages in the location, each with its folder's name, and selects the last used.
		/// </summary>
		public async Task LoadDataAsync(FoldersModelResponse folders, string sourceLanguage, List<string> targetLanguages, string locationId, string accessQuery)
		{
			try
			{
				ShowTimedErrorMessage = false;
				var engines = await _translationEngineProvider.GetTranslationEnginesAsync(sourceLanguage, targetLanguages, locationId, accessQuery, _permissions);
				foreach (var engine in engines)
				{
					engine.Location = folders.DetermineLocation(engine.Location);
				}
				TranslationEngines = engines;
				SelectLastUsedTranslationEngine();
			}
			catch (Exception ex)
			{
				ShowTimedErrorMessage = true;
				_logger.LogError(ex, "Error loading translation engines");
			}
		}
	}
}
