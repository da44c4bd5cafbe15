/*
 * Copies the wizard's data into bound properties on Load and back into the wizard's data on Save,
 * and keeps the page's choices consistent through event aggregator subscriptions. A location
 * change clears the file type configurations and the template, then reloads both for the new
 * location. A template change writes its engine, workflow and pricing model ids into the wizard
 * data and applies its languages and configuration. Whenever the languages change, they are pushed
 * to the file manager and a LanguagesChangedEvent is published. Dispose undoes the subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.UI.FlagsControls;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.ViewModel;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.ViewModel
{
	/// <summary>
	/// The general page of the cloud project wizard: the project's name, description, due date, location, template,
	/// languages, file type configuration and files. A location lists its file type configurations and templates; a
	/// template gives the project its languages, configuration, engine, workflow and pricing model.
	/// </summary>
	public class GeneralPageViewModel : ValidationViewModelBase, IWizardPageViewModel, IDisposable
	{
		/// <summary>
		/// Only used as text in the validation message; the check itself runs against
		/// Path.GetInvalidFileNameChars.
		/// </summary>
		private const string InvalidFilenameCharacters = @"\ / : * ? "" < > |";

		private readonly LanguageCloudProjectWizardData _wizardData;
		private readonly Setting<Language> _desiredSourceLanguage;
		private readonly Setting<Language> _desiredTargetLanguage;
		private readonly ILCDataProviders _dataProviders;
		private readonly ILogger _logger;
		private readonly IEventAggregator _eventAggregator;
		/// <summary>
		/// The subscription tokens are kept so Dispose can unsubscribe each handler.
		/// </summary>
		private readonly IDisposable _locationChangedEvent;
		private readonly IDisposable _projectTemplateChangedEvent;
		private readonly IDisposable _projectLanguagesChangedEvent;
		/// <summary>
		/// Overwritten by Load and by every location change, so it only ever refers to the latest
		/// load.
		/// </summary>
		private Task _loadingTask;

		public GeneralPageViewModel(LanguageCloudProjectWizardData wizardData,
			LanguageCloudCustomLanguagesViewModel customLanguagesViewModel,
			SupportedFlagsList supportedFlagsList,
			LanguageFilterService sourceLanguagesFilter,
			Setting<Language> desiredSourceLanguage,
			Setting<Language> desiredTargetLanguage,
			ILCDataProviders dataProviders,
			FileManagementControlViewModel fileManagementControlViewModel,
			IProcessStarter processStarter,
			ILogger logger,
			IEventAggregator eventAggregator,
			ILanguageCloudUriHelper uriHelper,
			DateTimeEditorViewModel dateTimeEditorViewModel,
			LocationViewModel locationViewModel,
			ProjectTemplateViewModel projectTemplateViewModel)
		{
			_wizardData = wizardData;
			_desiredSourceLanguage = desiredSourceLanguage;
			_desiredTargetLanguage = desiredTargetLanguage;
			_dataProviders = dataProviders;
			_logger = logger;
			_eventAggregator = eventAggregator;
			CustomLanguagesViewModel = customLanguagesViewModel;
			// Keeps one item per ISO code, built from the first flag with that code, so two flags
			// sharing a code give a single source language.
			SourceLanguages = supportedFlagsList.GroupBy(flag => flag.IsoCode).Select(group => new LanguageItem(group.First())).ToList();
			SourceLanguagesFilter = sourceLanguagesFilter;
			FileManagementControlViewModel = fileManagementControlViewModel;
			DateTimeEditorViewModel = dateTimeEditorViewModel;
			LocationViewModel = locationViewModel;
			ProjectTemplateViewModel = projectTemplateViewModel;

			CustomLanguagesViewModel.PropertyChanged += CustomLanguagesViewModel_PropertyChanged;
			// The handler stores the task instead of awaiting it, so callers can wait on
			// LoadingTask.
			_locationChangedEvent = eventAggregator.GetEvent<LocationChangedEvent>().Subscribe(e => _loadingTask = OnLocationChangedAsync());
			_projectTemplateChangedEvent = eventAggregator.GetEvent<ProjectTemplateChangedEvent>().Subscribe(OnProjectTemplateChanged);
			_projectLanguagesChangedEvent = eventAggregator.GetEvent<ProjectLanguagesChangedEvent>().Subscribe(OnProjectLanguagesChanged);
		}

		[Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = nameof(StringResources.GeneralPage_ProjectNameValidation))]
		[MaxLength(150, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = nameof(StringResources.GeneralPage_ProjectNameLengthValidation))]
		[CustomValidation(typeof(GeneralPageViewModel), nameof(ValidateProjectName))]
		public string ProjectName
		{
			get => Get(() => ProjectName);
			set => Set(() => ProjectName, value);
		}

		public string Description
		{
			get => Get(() => Description);
			set => Set(() => Description, value);
		}

		public bool AllowSourceEditing
		{
			get => Get(() => AllowSourceEditing);
			set => Set(() => AllowSourceEditing, value);
		}

		public List<LanguageItem> SourceLanguages { get; }

		public LanguageFilterService SourceLanguagesFilter { get; }

		public LanguageItem SelectedSourceLanguage
		{
			get => Get(() => SelectedSourceLanguage);
			set
			{
				// A null value is ignored, so an unmatched language leaves the previous source
				// selected. Set returns true only on a real change; the custom languages control
				// is then given the same language, matched by ISO code.
				if (value != null && Set(() => SelectedSourceLanguage, value))
				{
					CustomLanguagesViewModel.SelectedSourceLanguage = CustomLanguagesViewModel.Items.FirstOrDefault(item => item.IsoCode == value.IsoCode);
					LanguagesChanged();
				}
			}
		}

		/// <summary>
		/// The target languages.
		/// </summary>
		public LanguageCloudCustomLanguagesViewModel CustomLanguagesViewModel { get; }

		public ObservableCollection<FileTypeConfiguration> FileTypeConfigurations
		{
			get => Get(() => FileTypeConfigurations);
			private set => Set(() => FileTypeConfigurations, value);
		}

		[Required]
		public FileTypeConfiguration SelectedFileTypeConfiguration
		{
			get => Get(() => SelectedFileTypeConfiguration);
			set
			{
				if (Set(() => SelectedFileTypeConfiguration, value))
				{
					// Not awaited; LoadFileTypeSettingsAsync logs its own errors. Setting null
					// also runs it, which clears the file manager's settings.
					_ = LoadFileTypeSettingsAsync();
				}
			}
		}

		public FileManagementControlViewModel FileManagementControlViewModel { get; }

		public DateTimeEditorViewModel DateTimeEditorViewModel { get; }

		public LocationViewModel LocationViewModel { get; }

		public ProjectTemplateViewModel ProjectTemplateViewModel { get; }

		/// <summary>
		/// The loading of the locations, or of a location's configurations and templates, last started.
		/// </summary>
		public Task LoadingTask => _loadingTask ?? Task.CompletedTask;

		public static ValidationResult ValidateProjectName(object obj, ValidationContext validationContext)
		{
			// Non-string and null values pass here and are left to Required. For example, "Q1/Q2"
			// fails because '/' is an invalid file name character.
			if (obj is string projectName && projectName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
			{
				return new ValidationResult(string.Format(StringResources.ProjectMigrationDetailsViewModel_ProjectNameValidation_InvalidCharacters,
					InvalidFilenameCharacters));
			}

			return ValidationResult.Success;
		}

		/// <summary>
		/// Shows the wizard's data (the program's default languages where it has none) and lists the locations.
		/// </summary>
		public void Load()
		{
			ProjectName = _wizardData.ProjectName;
			Description = _wizardData.Description;
			AllowSourceEditing = _wizardData.AllowSourceEditing;
			DateTimeEditorViewModel.DueDateTime = _wizardData.DueDate;

			var sourceLanguage = _wizardData.SourceLanguage ?? _desiredSourceLanguage?.Value;
			// The fallback applies only when the wizard has no target list at all. The desired
			// target is used only if it is set and differs from the source, so a desired en-US
			// target with an en-US source gives an empty list.
			var targetLanguages = _wizardData.TargetLanguages
				?? new[] { _desiredTargetLanguage?.Value }.Where(language => language != null && !language.Equals(sourceLanguage)).ToList();
			SetLanguages(sourceLanguage, targetLanguages);

			_loadingTask = LocationViewModel.LoadLocationsAsync();
		}

		public override bool Validate()
		{
			// Uses & instead of && so every child validates and shows its errors even after an
			// earlier one fails.
			return base.Validate()
				& DateTimeEditorViewModel.Validate()
				& LocationViewModel.Validate()
				& CustomLanguagesViewModel.Validate()
				& FileManagementControlViewModel.Validate();
		}

		public override void ClearErrors()
		{
			base.ClearErrors();
			DateTimeEditorViewModel.ClearErrors();
			LocationViewModel.ClearErrors();
			CustomLanguagesViewModel.ClearErrors();
		}

		public void Save()
		{
			_wizardData.ProjectName = ProjectName;
			_wizardData.Description = Description;
			_wizardData.AllowSourceEditing = AllowSourceEditing;
			_wizardData.DueDate = DateTimeEditorViewModel.DueDateTime;
			_wizardData.Location = LocationViewModel.SelectedLocation;
			_wizardData.Customer = LocationViewModel.SelectedLocation?.Name;
			// The location view model's cache, permissions and access query are stored with the
			// chosen location.
			_wizardData.Folders = LocationViewModel.LocationsCache;
			_wizardData.Permissions = LocationViewModel.Permissions;
			_wizardData.ResourcesQueryStrategy = LocationViewModel.DefaultAccessQuery;
			_wizardData.SourceLanguage = new Language(SelectedSourceLanguage.IsoCode);
			_wizardData.TargetLanguages = CustomLanguagesViewModel.GetSelectedTargetLanguages();
			_wizardData.FileTypeSettings = SelectedFileTypeConfiguration;
			_wizardData.ProjectTemplate = ProjectTemplateViewModel.SelectedProjectTemplate;
			_wizardData.ProjectFiles = FileManagementControlViewModel.Files.ToList();
		}

		public void Dispose()
		{
			CustomLanguagesViewModel.PropertyChanged -= CustomLanguagesViewModel_PropertyChanged;
			_locationChangedEvent.Dispose();
			_projectTemplateChangedEvent.Dispose();
			_projectLanguagesChangedEvent.Dispose();
			ProjectTemplateViewModel.Dispose();
		}

		/// <summary>
		/// A location lists its own file type configurations and templates: the former choices no longer apply.
		/// </summary>
		private async Task OnLocationChangedAsync()
		{
			// Cleared before the await so configurations and a template from the former location
			// are never shown while the new ones load.
			FileTypeConfigurations = null;
			SelectedFileTypeConfiguration = null;
			ProjectTemplateViewModel.InvalidateSelection();
			// The template picker is enabled only while a location is selected; without one,
			// nothing else is loaded.
			ProjectTemplateViewModel.IsProjectTemplateUserControlEnabled = LocationViewModel.HasLocation;
			if (!LocationViewModel.HasLocation)
			{
				return;
			}

			try
			{
				FileTypeConfigurations = await _dataProviders.FileProcessingConfigurationProvider.GetFileTypeModels(LocationViewModel.SelectedLocation,
					LocationViewModel.DefaultAccessQuery, LocationViewModel.LocationsCache);
				// Prefers the configuration the wizard already holds, matched by id, and otherwise
				// the first one; an empty list selects null.
				SelectedFileTypeConfiguration = FileTypeConfigurations.FirstOrDefault(configuration => configuration.ConfigurationId == _wizardData.FileTypeSettings?.ConfigurationId)
					?? FileTypeConfigurations.FirstOrDefault();
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error loading file type configurations");
			}

			// Templates load after the configurations because OnProjectTemplateChanged looks up
			// the template's configuration in FileTypeConfigurations. This still runs when loading
			// the configurations failed.
			await ProjectTemplateViewModel.LoadProjectTemplatesAsync();
		}

		/// <summary>
		/// The files' languages are read through the file types of the chosen configuration.
		/// </summary>
		private async Task LoadFileTypeSettingsAsync()
		{
			// Cleared first so files added during the load aren't checked against the former
			// configuration's file types.
			FileManagementControlViewModel.FileTypeSettings = null;
			if (SelectedFileTypeConfiguration == null)
			{
				return;
			}

			try
			{
				var settings = await _dataProviders.FileTypeSettingsProvider.GetAllSettingsFromConfiguration(SelectedFileTypeConfiguration.ConfigurationId,
					LocationViewModel.DefaultAccessQuery);
				FileManagementControlViewModel.FileTypeSettings = settings.ToList();
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error loading file type settings");
			}
		}

		/// <summary>
		/// A template gives the project its languages and file type configuration, and the wizard's other pages its
		/// engine, workflow and pricing model.
		/// </summary>
		private void OnProjectTemplateChanged(ProjectTemplateChangedEvent changeEvent)
		{
			var template = changeEvent.SelectedProjectTemplate;
			// The ids are written even when null, so clearing the template also clears the engine,
			// workflow and pricing model the other pages would preselect.
			_wizardData.ProjectTemplate = template;
			_wizardData.TranslationProfileId = template?.TranslationEngineId;
			_wizardData.WorkflowId = template?.WorkflowId;
			_wizardData.PricingModelId = template?.PricingModelId;
			if (template == null)
			{
				return;
			}

			// A template without a source language leaves the current languages unchanged; a
			// missing target list becomes an empty one.
			if (template.SourceLanguage != null)
			{
				SetLanguages(template.SourceLanguage, template.TargetLanguages ?? new List<Language>());
			}

			// Keeps the current configuration when the list isn't loaded or doesn't hold the
			// template's configuration.
			SelectedFileTypeConfiguration = FileTypeConfigurations?.FirstOrDefault(configuration => configuration.ConfigurationId == template.FileTypeConfigurationId)
				?? SelectedFileTypeConfiguration;
		}

		/// <summary>
		/// Files added whose languages the project takes.
		/// </summary>
		private void OnProjectLanguagesChanged(ProjectLanguagesChangedEvent changeEvent)
		{
			// Only the first source language is used; a null source is ignored by the
			// SelectedSourceLanguage setter, so the current source stays.
			SetLanguages(changeEvent.SourceLanguage?.FirstOrDefault(), changeEvent.TargetLanguages);
		}

		private void SetLanguages(Language sourceLanguage, List<Language> targetLanguages)
		{
			// Matches the language's IsoAbbreviation against each item's IsoCode, ignoring case;
			// no match gives null, which the setter ignores.
			SelectedSourceLanguage = SourceLanguages.FirstOrDefault(item => string.Equals(item.IsoCode, sourceLanguage?.IsoAbbreviation, StringComparison.OrdinalIgnoreCase));
			CustomLanguagesViewModel.SetSelectedTargetLanguages(targetLanguages);
			// Called even when the source didn't change, since the targets may have.
			LanguagesChanged();
		}

		private void CustomLanguagesViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only changes to the selected target languages matter here; other property changes
			// are ignored.
			if (e.PropertyName == nameof(CustomLanguagesViewModel.SelectedItems))
			{
				LanguagesChanged();
			}
		}

		/// <summary>
		/// The files are checked against the languages, and the engines, pricing models and workflows listed for the
		/// former languages no longer apply.
		/// </summary>
		private void LanguagesChanged()
		{
			// Passed as a new Language built from the ISO code, or null when no source is
			// selected.
			FileManagementControlViewModel.ProjectSourceLanguage = SelectedSourceLanguage == null ? null : new Language(SelectedSourceLanguage.IsoCode);
			FileManagementControlViewModel.ProjectTargetLanguages = CustomLanguagesViewModel.GetSelectedTargetLanguages();
			// Subscribers are expected to invalidate what they listed for the former languages, as
			// the engine and workflow pickers' InvalidateSelection does.
			_eventAggregator.Publish(new LanguagesChangedEvent());
		}
	}
}
