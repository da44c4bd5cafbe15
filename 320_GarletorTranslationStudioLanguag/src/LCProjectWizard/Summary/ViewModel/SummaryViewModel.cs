/*
 * Read-only summary page of the Language Cloud project wizard. The constructor copies the shared
 * wizard data into bindable properties through Load. File roles are counted into translatable and
 * reference totals. Visibility of pricing model and workflow comes from the account entitlements.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System.Collections.Generic;
using TranslationEngine = Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model.TranslationEngine;
using Resource = Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model.Resource;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary.ViewModel
{
	public class SummaryViewModel: ViewModelBase
	{
		public SummaryViewModel(LanguageCloudProjectWizardData projectWizardData)
		{
			_projectWizardData = projectWizardData;
			// Load runs in the constructor, so every property already holds its value when the
			// view binds.
			Load();
		}
		private readonly LanguageCloudProjectWizardData _projectWizardData;

		public string GenericErrorMessage => StringResources.GeneralPage_DataLoadError;

		public bool ShowTimedErrorMessage
		{
			// Get and Set go through the base class's property store. Set raises change
			// notifications that the view binds to.
			get => Get(() => ShowTimedErrorMessage);
			set => Set(() => ShowTimedErrorMessage, value);
		}

		public void Load()
		{
			ProjectName = _projectWizardData.ProjectName;
			Location = _projectWizardData.Location.Name;
			Customer = _projectWizardData.Location.Name;
			// The date is turned into text with the current culture's default format.
			DueDate = _projectWizardData.DueDate.ToString();
			SetFileTypeCount(_projectWizardData.ProjectFiles);
			SourceLanguage = _projectWizardData.SourceLanguage;
			TargetLanguages = _projectWizardData.TargetLanguages;
			TranslationResources = _projectWizardData.Resources;
			TranslationEngine = _projectWizardData.SelectedTranslationEngine;
			PricingModel = _projectWizardData.PricingModelName;
			Workflow = _projectWizardData.WorkflowName;
			PricingModelVisible = _projectWizardData.Entitlements.AllowPricingModelManagement;
			WorkflowVisible = _projectWizardData.Entitlements.AllowWorkflowManagement;
		}

		/// <summary>
		/// Because of this attribute, changes to TranslationResources also refresh this property.
		/// </summary>
		[DependsUpon(nameof(TranslationResources))]
		public bool IsEmptyResourceList => TranslationResources.Count == 0;

		public string ProjectName
		{
			get => Get(() => ProjectName);
			private set => Set(() => ProjectName, value);
		}

		public string Location
		{
			get => Get(() => Location);
			private set => Set(() => Location, value);
		}

		public string Customer
		{
			get => Get(() => Customer);
			private set => Set(() => Customer, value);
		}

		public string DueDate
		{
			get => Get(() => DueDate);
			private set => Set(() => DueDate, value);
		}

		public int Translatable
		{
			get => Get(() => Translatable);
			private set => Set(() => Translatable, value);
		}

		public int Reference
		{
			get => Get(() => Reference);
			private set => Set(() => Reference, value);
		}

		public Language SourceLanguage
		{
			get => Get(() => SourceLanguage);
			private set => Set(() => SourceLanguage, value);
		}

		public List<Language> TargetLanguages
		{
			get => Get(() => TargetLanguages);
			private set => Set(() => TargetLanguages, value);
		}

		public TranslationEngine TranslationEngine
		{
			get => Get(() => TranslationEngine);
			private set => Set(() => TranslationEngine, value);
		}

		public List<Resource> TranslationResources
		{
			get => Get(() => TranslationResources);
			private set => Set(() => TranslationResources, value);
		}

		public string PricingModel
		{
			get => Get(() => PricingModel);
			private set => Set(() => PricingModel, value);
		}

		public string Workflow
		{
			get => Get(() => Workflow);
			private set => Set(() => Workflow, value);
		}

		/// <summary>
		/// These are plain auto-properties with no change notification. They are filled only by
		/// Load, so a view sees their values from when Load ran.
		/// </summary>
		public bool PricingModelVisible { get; set; }

		public bool WorkflowVisible { get; set; }

		/// <summary>
		/// Any file whose role is not Translatable counts as reference. For example, files with
		/// roles Translatable, Translatable and Reference give 2 translatable and 1 reference.
		/// </summary>
		private void SetFileTypeCount(List<File> files)
		{
			var translateCount = 0;
			var referenceCount = 0;
			foreach (var file in files)
			{
				if (file.Usage == ApiClientSdk.StudioBFF.RequestModels.FileRole.Translatable)
				{
					translateCount++;
				}
				else
				{
					referenceCount++;
				}
			}

			// Each property is assigned once after the loop, not once per file.
			Translatable = translateCount;
			Reference = referenceCount;
		}
	}
}
