/*
 * Drives the details page of the project migration wizard: it holds the project name and due date
 * and coordinates child view models for location, translation engine, pricing model, workflow and
 * project template. Load seeds the name and due date from the shared wizard data and starts
 * loading locations. A LocationChangedEvent resets every child selection and, if a location is
 * selected, reloads each child list in turn with a filter built for that location. A
 * ProjectTemplateChangedEvent copies the template's engine, pricing model and workflow into the
 * child selections, and a new engine list triggers selection of the engine the local project
 * already uses. Save writes the choices back to the wizard data.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.ProjectMigrationDetails
{
	public class ProjectMigrationDetailsViewModel : ValidationViewModelBase, IWizardPageViewModel, IDisposable
	{
		/// <summary>
		/// Display text only, inserted into the invalid-character message; the actual check uses
		/// Path.GetInvalidFileNameChars.
		/// </summary>
		private const string InvalidFilenameCharacters = @"\ / : * ? "" < > |";

		private readonly ProjectMigrationWizardData _projectWizardData;
		private readonly IDisposable _locationChangedEvent;
		private readonly IDisposable _projectTemplateChangedEvent;

		/// <summary>
		/// Set by Load to the pending location load; null until Load runs.
		/// </summary>
		private Task _loadingTask;

		public ProjectMigrationDetailsViewModel(ProjectMigrationWizardData wizardData,
			DateTimeEditorViewModel dateTimeEditorViewModel,
			LocationViewModel locationViewModel,
			TranslationEnginesUserControlViewModel translationEnginesUserControlViewModel,
			PricingModelUserControlViewModel pricingModelUserControlViewModel,
			WorkflowUserControlViewModel workflowUserControlViewModel,
			IEventAggregator eventAggregator,
			ProjectTemplateViewModel projectTemplateViewModel)
		{
			_projectWizardData = wizardData;
			DateTimeEditorViewModel = dateTimeEditorViewModel;
			LocationViewModel = locationViewModel;
			TranslationEnginesUserControlViewModel = translationEnginesUserControlViewModel;
			PricingModelUserControlViewModel = pricingModelUserControlViewModel;
			WorkflowUserControlViewModel = workflowUserControlViewModel;
			ProjectTemplateViewModel = projectTemplateViewModel;

			// Reacts to location changes by resetting and reloading all child lists; the returned
			// token is disposed in Dispose.
			_locationChangedEvent = eventAggregator.GetEvent<LocationChangedEvent>().Subscribe(async lce => { await OnLocationChanged(lce); });

			// Listens for a replaced engine list so the local project's engine can be preselected;
			// detached again in Dispose.
			TranslationEnginesUserControlViewModel.PropertyChanged += TranslationEnginesUserControlViewModel_PropertyChanged;

			// Applies a chosen template's engine, pricing model and workflow to the child
			// selections.
			_projectTemplateChangedEvent = eventAggregator.GetEvent<ProjectTemplateChangedEvent>().Subscribe(OnProjectTemplateChanged);
		}

		/// <summary>
		/// Three rules apply together: the name must be non-empty, at most 150 characters, and free
		/// of characters invalid in a file name.
		/// </summary>
		[Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = nameof(StringResources.GeneralPage_ProjectNameValidation))]
		[MaxLength(150, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = nameof(StringResources.GeneralPage_ProjectNameLengthValidation))]
		[CustomValidation(typeof(ProjectMigrationDetailsViewModel), nameof(ValidateProjectName))]
		public string ProjectName
		{
			get { return Get(() => ProjectName); }
			set { Set(() => ProjectName, value); }
		}

		/// <summary>
		/// OData-style filter limiting lookups to the selected location's folder; null when no
		/// location is chosen.
		/// </summary>
		public string DefaultAccessQuery
		{
			get
			{
				if (LocationViewModel.SelectedLocation == null)
				{
					return null;
				}

				// For a location Id abc the text ends in folder in ('abc')), and
				// Uri.EscapeUriString escapes its spaces as %20.
				return Uri.EscapeUriString($"$filter=(strategy eq 'bloodline') and (folder in ('{LocationViewModel.SelectedLocation.Id}'))");
			}
		}

		public DateTimeEditorViewModel DateTimeEditorViewModel { get; }

		public LocationViewModel LocationViewModel { get; }

		public TranslationEnginesUserControlViewModel TranslationEnginesUserControlViewModel { get; }

		public PricingModelUserControlViewModel PricingModelUserControlViewModel { get; }

		public WorkflowUserControlViewModel WorkflowUserControlViewModel { get; }

		public ProjectTemplateViewModel ProjectTemplateViewModel { get; }

		/// <summary>
		/// Callers can await this both before and after Load; before Load it is an already
		/// completed task.
		/// </summary>
		public Task LoadingTask => _loadingTask ?? Task.CompletedTask;

		/// <summary>
		/// Uses the non-short-circuiting &amp; so every child still validates and shows its errors
		/// even after an earlier one has failed.
		/// </summary>
		public override bool Validate()
		{
			return base.Validate()
			       & DateTimeEditorViewModel.Validate()
			       & LocationViewModel.Validate()
			       & TranslationEnginesUserControlViewModel.Validate()
			       & PricingModelUserControlViewModel.Validate()
			       & WorkflowUserControlViewModel.Validate();
		}

		/// <summary>
		/// Non-string values, including null, pass here; emptiness and length are left to the other
		/// attributes. Example: Q1/Q2 fails because / is an invalid file-name character.
		/// </summary>
		public static ValidationResult ValidateProjectName(object obj, ValidationContext validationContext)
		{
			if (obj is string projectName && projectName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
			{
				return new ValidationResult(string.Format(StringResources.ProjectMigrationDetailsViewModel_ProjectNameValidation_InvalidCharacters,
					InvalidFilenameCharacters));
			}

			return ValidationResult.Success;
		}

		private async Task OnLocationChanged(LocationChangedEvent ev)
		{
			// Runs before any load so selections from the previous location never survive, even
			// when the new location is null.
			InvalidateSelections();

			if (LocationViewModel.SelectedLocation != null)
			{
				await LoadDataAsync();
			}
		}

		/// <summary>
		/// Loads the engine, pricing model, workflow and template lists one after another for the
		/// selected location and the project's language codes; each await completes before the next
		/// load starts.
		/// </summary>
		private async Task LoadDataAsync()
		{
			await TranslationEnginesUserControlViewModel.LoadDataAsync(LocationViewModel.LocationsCache,
				_projectWizardData.Project.SourceLanguage.IsoAbbreviation,
				_projectWizardData.Project.TargetLanguages.Select(item => item.IsoAbbreviation).ToList(),
				LocationViewModel.SelectedLocation?.Id,
				DefaultAccessQuery);

			await PricingModelUserControlViewModel.LoadDataAsync(DefaultAccessQuery,
				_projectWizardData.Project.SourceLanguage.IsoAbbreviation,
				_projectWizardData.Project.TargetLanguages.Select(item => item.IsoAbbreviation).ToList(),
				LocationViewModel.LocationsCache);

			// A null location or permission list yields null, which the ?? false below treats as
			// no permission.
			var userHasCreatePricingModelPermission = LocationViewModel.SelectedLocation?.Permissions?.Contains(Constants.PermissionCreatePricingModel);
			PricingModelUserControlViewModel.SetPermissionToCreateNewPricingModel(userHasCreatePricingModelPermission ?? false);

			await WorkflowUserControlViewModel.LoadDataAsync(LocationViewModel.Permissions,
				_projectWizardData.Project.SourceLanguage.IsoAbbreviation,
				_projectWizardData.Project.TargetLanguages.Select(item => item.IsoAbbreviation).ToList(),
				DefaultAccessQuery);

			var userHasCreateWorkflowPermission = LocationViewModel.SelectedLocation?.Permissions?.Contains(Constants.PermissionCreateWorkflow);
			WorkflowUserControlViewModel.SetPermisionToCreate(userHasCreateWorkflowPermission ?? false);

			// Templates load last, once the engine, pricing and workflow lists that
			// OnProjectTemplateChanged matches against are in place.
			await ProjectTemplateViewModel.LoadProjectTemplatesAsync();
		}

		/// <summary>
		/// Enables each child control only when a location exists, and clears its current
		/// selection.
		/// </summary>
		private void InvalidateSelections()
		{
			TranslationEnginesUserControlViewModel.IsTranslationEnginesUserControlEnabled = LocationViewModel.HasLocation;
			TranslationEnginesUserControlViewModel.InvalidateSelection();

			PricingModelUserControlViewModel.IsPricingModelUserControlEnabled = LocationViewModel.HasLocation;
			PricingModelUserControlViewModel.InvalidateSelection();

			WorkflowUserControlViewModel.IsWorkflowUserControlEnabled = LocationViewModel.HasLocation;
			WorkflowUserControlViewModel.InvalidateSelection();

			ProjectTemplateViewModel.IsProjectTemplateUserControlEnabled = LocationViewModel.HasLocation;
			ProjectTemplateViewModel.InvalidateSelection();
		}

		private void TranslationEnginesUserControlViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only a new engine list on an enabled control triggers preselection; other property
			// changes are ignored.
			if (e.PropertyName == nameof(TranslationEnginesUserControlViewModel.TranslationEngines) &&
				TranslationEnginesUserControlViewModel.IsTranslationEnginesUserControlEnabled)
			{
				SelectForLocalProjectTranslationEngine();
			}
		}

		/// <summary>
		/// Each selection becomes the item whose Id matches the template's reference; when the list
		/// is null or nothing matches, the selection is set to null.
		/// </summary>
		private void OnProjectTemplateChanged (ProjectTemplateChangedEvent ev)
		{
			TranslationEnginesUserControlViewModel.SelectedTranslationEngine = TranslationEnginesUserControlViewModel.TranslationEngines
				?.FirstOrDefault(te => te.Id == ProjectTemplateViewModel.SelectedProjectTemplate?.TranslationEngineId);

			PricingModelUserControlViewModel.SelectedPricingModel = PricingModelUserControlViewModel.PricingModels
				?.FirstOrDefault(pm => pm.Id == ProjectTemplateViewModel.SelectedProjectTemplate?.PricingModelId);

			WorkflowUserControlViewModel.SelectedWorkflow = WorkflowUserControlViewModel.Workflows
				?.FirstOrDefault(w => w.Id == ProjectTemplateViewModel.SelectedProjectTemplate?.WorkflowId);
		}

		/// <summary>
		/// Walks the local project's cascade entries in order and selects the first engine whose Id
		/// equals the authority of an entry's main provider URI; if the second entry is the first
		/// to match, its engine wins and the loop stops. Without any match the selection is left
		/// unchanged.
		/// </summary>
		private void SelectForLocalProjectTranslationEngine()
		{
			var cascadeEntryItems = _projectWizardData.Project.CascadeItem.CascadeEntryItems;

			foreach (var entry in cascadeEntryItems)
			{
				var localTranslationEngineId = entry.MainTranslationProviderItem.Uri.Authority;
				var localEngine = TranslationEnginesUserControlViewModel.TranslationEngines?.FirstOrDefault(te => te.Id == localTranslationEngineId);
				if (localEngine != null)
				{
					TranslationEnginesUserControlViewModel.SelectedTranslationEngine = localEngine;
					break;
				}
			}
		}

		/// <summary>
		/// Populates the page; locations load in the background and their task is exposed through
		/// LoadingTask.
		/// </summary>
		public void Load()
		{
			ProjectName = _projectWizardData.Project.Name;

			// The same due date feeds both the date part and the time part of the editor.
			DateTimeEditorViewModel.DueDateDate = _projectWizardData.Project.DueDate;
			DateTimeEditorViewModel.DueDateTime = _projectWizardData.Project.DueDate;

			_loadingTask = LocationViewModel.LoadLocationsAsync();
		}

		/// <summary>
		/// Copies the page's choices into the shared wizard data; the due date is taken from
		/// DueDateTime alone.
		/// </summary>
		public void Save()
		{
			_projectWizardData.ProjectName = ProjectName;

			_projectWizardData.DueDateTime = DateTimeEditorViewModel.DueDateTime;
			_projectWizardData.SelectedLocation = LocationViewModel.SelectedLocation;

			_projectWizardData.SelectedTranslationEngine = TranslationEnginesUserControlViewModel.SelectedTranslationEngine;
			_projectWizardData.SelectedPricingModel = PricingModelUserControlViewModel.SelectedPricingModel;
			_projectWizardData.SelectedWorkflow = WorkflowUserControlViewModel.SelectedWorkflow;

			_projectWizardData.SelectedProjectTemplate = ProjectTemplateViewModel.SelectedProjectTemplate;
		}

		/// <summary>
		/// Clears this model's own errors plus those of the same five child models that Validate
		/// checks.
		/// </summary>
		public override void ClearErrors()
		{
			base.ClearErrors();
			DateTimeEditorViewModel.ClearErrors();
			LocationViewModel.ClearErrors();
			TranslationEnginesUserControlViewModel.ClearErrors();
			PricingModelUserControlViewModel.ClearErrors();
			WorkflowUserControlViewModel.ClearErrors();
		}

		/// <summary>
		/// Undoes the two event subscriptions and the property-changed handler made in the
		/// constructor.
		/// </summary>
		public void Dispose()
		{
			_locationChangedEvent?.Dispose();
			_projectTemplateChangedEvent?.Dispose();

			TranslationEnginesUserControlViewModel.PropertyChanged -= TranslationEnginesUserControlViewModel_PropertyChanged;
		}
	}
}
