/*
 * Builds the rows of the cloud migration page grid by turning each local file-based TM source into
 * a local grid view model and then grouping those into cloud TM rows by the wizard's creation
 * mode. CreateCloudPageGridData drives the flow: it builds every local view model first, then
 * CreateGridRows picks one of three grouping methods. Each cloud row gets its own location, field
 * template and language processing rules view models, built from the same wizard data and the
 * shared URI helper and process starter. Language items come from the flag list copied at
 * construction, matched to cultures by ISO code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.Desktop.Common;
using Garletor.Platform.UI.FlagsControls;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.ViewModel;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.Helpers
{
	public class CloudTranslationMemoryCreator
	{
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly IProcessStarter _processStarter;
		private readonly IEntitlements _locationEntitlements;

		public CloudTranslationMemoryCreator(IEntitlements entitlements, ILanguageCloudUriHelper uriHelper, IProcessStarter processStarter, ISelectableSupportedFlagsList selectableFlags)
		{
			_uriHelper = uriHelper;
			_processStarter = processStarter;
			_locationEntitlements = entitlements;
			// The flags are copied into a new list, and later lookups use Single, so each culture
			// that is looked up must match exactly one flag in it.
			AllLanguagesList = new List<ISelectableFlag>(selectableFlags);
		}

		/// <summary>
		/// Source of the language items for local rows; CreateLocalGridViewModel searches it once
		/// for the source culture and once for the target culture.
		/// </summary>
		internal List<ISelectableFlag> AllLanguagesList { get; }

		internal ObservableCollection<CloudTranslationMemoryGridViewModel> CreateCloudPageGridData(ITranslationMemoryMigrationWizardData data)
		{
			// Local view models are rebuilt here from the migration's source files rather than
			// taken from the local selection page's grid.
			var localPageGridData =  CreateAllLocalGridViewModels(data.TranslationMemoryMigration);
			return CreateGridRows(data.TranslationMemoryMigration.CloudTmCreationMode, data, localPageGridData);
		}

		/// <summary>
		/// This methods creates the local grid view models as they are not yet loaded in the form grids
		/// </summary>
		internal List<LocalTranslationMemoryGridViewModel> CreateAllLocalGridViewModels(ITranslationMemoryMigration translationMemoryMigration)
		{
			List<LocalTranslationMemoryGridViewModel> localGridVms = new List<LocalTranslationMemoryGridViewModel>();

			foreach (var fileBasedTm in translationMemoryMigration.FileBasedTmSourceFiles)
			{
				// Only the first language pair of each file-based TM is used; any further pairs of
				// that TM are ignored.
				var languagePair = fileBasedTm.LanguagePairs.FirstOrDefault();
				localGridVms.Add(CreateLocalGridViewModel(fileBasedTm, languagePair));
			}

			return localGridVms;
		}

		private LocalTranslationMemoryGridViewModel CreateLocalGridViewModel(IFileBasedTmSource fbtm, LanguagePair languagePair)
		{
			// Single throws when no flag, or more than one flag, has an ISO code equal to the
			// culture name.
			return new LocalTranslationMemoryGridViewModel(fbtm,
														   new LanguageItem(AllLanguagesList.Single(AreEqual(languagePair.SourceCulture))),
														   new LanguageItem(AllLanguagesList.Single(AreEqual(languagePair.TargetCulture))));
		}

		internal ObservableCollection<CloudTranslationMemoryGridViewModel> CreateGridRows(CloudTmCreationMode cloudTmCreationMode, ITranslationMemoryMigrationWizardData migrationData, List<LocalTranslationMemoryGridViewModel> data)
		{
			// SingleCloudTm and any other mode value both fall through to the single cloud TM
			// grouping.
			switch (cloudTmCreationMode)
			{
				case CloudTmCreationMode.OneCloudTmForEachLanguagePair:
					return CreateOneCloudTmForEachLanguagePair(migrationData, data);
				case CloudTmCreationMode.OneCloudTmForEachLocalTm:
					return CreateOneCloudTmForEachLocalTm(migrationData, data);
				case CloudTmCreationMode.SingleCloudTm:
				default:
					return CreateSingleCloudTm(migrationData, data);
			}
		}

		/// <summary>
		/// This method creates for each different local TM a new cloud TM and associates the local TMs with the same name 
		/// </summary>
		private ObservableCollection<CloudTranslationMemoryGridViewModel> CreateOneCloudTmForEachLocalTm(ITranslationMemoryMigrationWizardData migrationData, List<LocalTranslationMemoryGridViewModel> data)
		{
			// Distinct uses default string equality, so it is case-sensitive: local TMs named A
			// (en-US to fr-FR), A (en-US to de-DE) and B give two cloud rows, A holding two local
			// TMs and B holding one.
			var cloudTmsNames =  data.Select(m => m.Name).Distinct().ToList();
			var cloudTms = new ObservableCollection<CloudTranslationMemoryGridViewModel>();
			foreach (var cloudTmName in cloudTmsNames)
			{
				// Each cloud row is given freshly built view models, so no two rows share an
				// instance.
				var locationVm = CreateGridLocationViewModel(migrationData);
				var fieldTemplatesVM = new GridFieldTemplatesViewModel(migrationData.FieldTemplates, _uriHelper, _processStarter);
				var languageProcessingRulesVM = new GridLanguageProcessingRulesViewModel(migrationData.Rules, _uriHelper, _processStarter);
				cloudTms.Add(new CloudTranslationMemoryGridViewModel(locationVm, fieldTemplatesVM, languageProcessingRulesVM)
				{
					IncludedLocalTms = new ObservableCollection<LocalTranslationMemoryGridViewModel>(data.Where(m => m.Name.Equals(cloudTmName))),
					Name = cloudTmName
				});
			}

			return cloudTms;
		}

		/// <summary>
		/// This method creates for each different local TM with a different language pair a new cloud TM 
		/// </summary>
		private ObservableCollection<CloudTranslationMemoryGridViewModel> CreateOneCloudTmForEachLanguagePair(ITranslationMemoryMigrationWizardData migrationData, List<LocalTranslationMemoryGridViewModel> data)
		{
			var cloudTms = new ObservableCollection<CloudTranslationMemoryGridViewModel>();
			// Grouping depends on how LanguagePair defines equality, since both Distinct here and
			// the Equals filter below use it.
			var differentLanguagePairs = data.Select(m => m.LanguagePair).Distinct().ToList();
			foreach (var languagePair in differentLanguagePairs)
			{
				// This query is deferred; it runs once to fill IncludedLocalTms and again for
				// FirstOrDefault.
				var localTms = data.Where(m => m.LanguagePair.Equals(languagePair));
				var locationVm = CreateGridLocationViewModel(migrationData);
				var fieldTemplatesVM = new GridFieldTemplatesViewModel(migrationData.FieldTemplates, _uriHelper, _processStarter);
				var languageProcessingRulesVM = new GridLanguageProcessingRulesViewModel(migrationData.Rules, _uriHelper, _processStarter);
				var cloudTM = new CloudTranslationMemoryGridViewModel(locationVm, fieldTemplatesVM, languageProcessingRulesVM)
				{
					IncludedLocalTms = new ObservableCollection<LocalTranslationMemoryGridViewModel>(localTms)
				};
				var firstLocalTm = localTms.FirstOrDefault();
				// The name joins the first matching local TM's name with the pair's culture names,
				// for example Legal, en-US and fr-FR give Legal_en-US_fr-FR.
				cloudTM.Name = firstLocalTm.Name + "_" + firstLocalTm.LanguagePair.SourceCultureName + "_" + firstLocalTm.LanguagePair.TargetCultureName;
				cloudTms.Add(cloudTM);
			}

			return cloudTms;
		}

		/// <summary>
		/// This method creates a single cloud TM for all local TMs  
		/// </summary>
		private ObservableCollection<CloudTranslationMemoryGridViewModel> CreateSingleCloudTm(ITranslationMemoryMigrationWizardData migrationData, List<LocalTranslationMemoryGridViewModel> data)
		{
			var locationVm = CreateGridLocationViewModel(migrationData);
			var fieldTemplatesVm = new GridFieldTemplatesViewModel(migrationData.FieldTemplates, _uriHelper, _processStarter);
			var languageProcessingRulesVM = new GridLanguageProcessingRulesViewModel(migrationData.Rules, _uriHelper, _processStarter);
			CloudTranslationMemoryGridViewModel cloudTranslationMemoryGridViewModel = new CloudTranslationMemoryGridViewModel(locationVm, fieldTemplatesVm, languageProcessingRulesVM)
			{
				Name = data.FirstOrDefault()?.Name,
				IncludedLocalTms = new ObservableCollection<LocalTranslationMemoryGridViewModel>(data)
			};
			// This mode always returns a collection with exactly one row.
			return new ObservableCollection<CloudTranslationMemoryGridViewModel> { cloudTranslationMemoryGridViewModel };
		}

		private static Func<ISelectableFlag, bool> AreEqual(CultureInfo cultureInfo)
		{
			// Compares the culture's Name to the flag's IsoCode ignoring case under invariant
			// rules, so en-US matches EN-us.
			return selectableFlag => string.Equals(
				cultureInfo.Name,
				selectableFlag.IsoCode,
				StringComparison.InvariantCultureIgnoreCase);
		}

		private GridLocationViewModel CreateGridLocationViewModel(ITranslationMemoryMigrationWizardData migrationData)
		{
			// Each call returns a new location view model over the wizard's locations, passing a
			// one-entry dictionary that pairs the create-translation-memory permission constant
			// with a string resource.
			return new GridLocationViewModel(_locationEntitlements,
													   _uriHelper,
													   _processStarter,
													   migrationData.Locations,
													   new Dictionary<string, string>
													   {
														   { Constants.PermissionCreateTranslationMemory, StringResources.GeneralPage_LocationTmCreationPermissionValidation }
													   });
		}
    }
}
