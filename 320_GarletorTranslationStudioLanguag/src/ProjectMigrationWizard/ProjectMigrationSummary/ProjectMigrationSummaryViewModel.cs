/*
 * Holds the display values for the migration summary page. Nothing is read at construction. Load
 * copies values out of the shared wizard data: project name, location, due date, file counts,
 * languages, the chosen translation engine with its resources split by type, and the workflow,
 * pricing model and template names. Save and Dispose do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.UI.FlagsControls;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.ProjectMigrationSummary
{
    internal class ProjectMigrationSummaryViewModel : ValidationViewModelBase, IWizardPageViewModel
    {
        private readonly ProjectMigrationWizardData _projectMigrationWizardData;

        public string GenericErrorMessage => StringResources.GeneralPage_DataLoadError;

        /// <summary>
        /// Set to true by the summary page when finish is attempted without a logged-in cloud
        /// service.
        /// </summary>
        public bool ShowTimedErrorMessage
        {
            get => Get(() => ShowTimedErrorMessage);
            set => Set(() => ShowTimedErrorMessage, value);
        }

        public string ProjectName
        {
            get => Get<string>();
            set => Set(value);
        }

        public string Location
        {
            get => Get<string>();
            set => Set(value);
        }

        public string Due
        {
            get => Get<string>();
            set => Set(value);
        }

        public int Translatable
        {
            get => Get<int>();
            set => Set(value);
        }

        public int Reference
        {
            get => Get<int>();
            set => Set(value);
        }

        public LanguageWrapper SourceLanguage
        {
            get => Get<LanguageWrapper>();
            set => Set(value);
        }

        public List<LanguageWrapper> TargetLanguages
        {
            get => Get<List<LanguageWrapper>>();
            set => Set(value);
        }

        public string TranslationEngine
        {
            get => Get<string>();
            set => Set(value);
        }

        public List<Resource> TranslationMemories
        {
            get => Get<List<Resource>>();
            set => Set(value);
        }

        public List<Resource> Termbases
        {
            get => Get<List<Resource>>();
            set => Set(value);
        }

        public List<Resource> MachineTranslations
        {
            get => Get<List<Resource>>();
            set => Set(value);
        }

        public List<Resource> ConnectedAi
        {
            get => Get<List<Resource>>();
            set => Set(value);
        }

        public string PricingModel
        {
            get => Get<string>();
            set => Set(value);
        }

        public string Workflow
        {
            get => Get<string>();
            set => Set(value);
        }

        public List<Resource> TranslationResources
        {
            get => Get<List<Resource>>();
            set => Set(value);
        }
        public string ProjectTemplate
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// True only when the name holds non-whitespace text, so a null pricing model (none
        /// selected) gives false.
        /// </summary>
        [DependsUpon(nameof(PricingModel))]
        public bool IsPricingModelVisible => !string.IsNullOrWhiteSpace(PricingModel);

        [DependsUpon(nameof(Workflow))]
        public bool IsWorkflowVisible => !string.IsNullOrWhiteSpace(Workflow);

        /// <summary>
        /// True both when the engine has no resource list at all and when its list is empty.
        /// </summary>
        [DependsUpon(nameof(TranslationResources))]
        public bool IsEmptyResourceList => TranslationResources == null || TranslationResources.Count == 0;

        /// <summary>
        /// Only keeps the wizard data reference; the data is read when Load is called.
        /// </summary>
        public ProjectMigrationSummaryViewModel(ProjectMigrationWizardData projectMigrationWizardData)
        {
            _projectMigrationWizardData = projectMigrationWizardData;
        }

        public void Dispose()
        {
        }

        public void Load()
        {
            // SelectedLocation, SelectedTranslationEngine and Project are dereferenced without
            // null checks, so they must be set before Load runs.
            ProjectName = _projectMigrationWizardData.ProjectName;
            Location = _projectMigrationWizardData.SelectedLocation.DisplayValuePath;
            // A null due date goes through Nullable.ToString, which gives an empty string; a set
            // date is formatted with the Windows region culture.
            Due = _projectMigrationWizardData.DueDateTime == null ? _projectMigrationWizardData.DueDateTime.ToString() : _projectMigrationWizardData.DueDateTime.Value.ToString(DateTimeUtil.WindowsRegionCulture);
            Translatable = _projectMigrationWizardData.Project.GetTranslatableFiles().Length;
            Reference = _projectMigrationWizardData.Project.GetReferenceFiles().Length;
            SourceLanguage = new LanguageWrapper(_projectMigrationWizardData.Project.SourceLanguage);
            TargetLanguages = new List<LanguageWrapper>(_projectMigrationWizardData
                .Project.TargetLanguages.Select(item => new LanguageWrapper(item)));

            TranslationEngine = _projectMigrationWizardData.SelectedTranslationEngine.Name;
            // When the engine's Resources is null, every per-type list below stays null; otherwise
            // each filter gives a list, possibly empty. For example, two TM resources and one MT
            // resource give TranslationMemories two items, MachineTranslations one, empty lists
            // for Termbases and ConnectedAi, and three items in TranslationResources.
            TranslationMemories = _projectMigrationWizardData.SelectedTranslationEngine.Resources?.Where(item => item.Type == ResourceType.TM)
                .ToList();
            Termbases = _projectMigrationWizardData.SelectedTranslationEngine.Resources?.Where(item => item.Type == ResourceType.TB)
                .ToList(); 
            MachineTranslations = _projectMigrationWizardData.SelectedTranslationEngine.Resources?.Where(item => item.Type == ResourceType.MT)
                .ToList();
            ConnectedAi = _projectMigrationWizardData.SelectedTranslationEngine.Resources?.Where(item => item.Type == ResourceType.LLM)
                .ToList();                
            // Workflow, pricing model and template are optional; when none is selected the name is
            // null, and for workflow and pricing model the matching visibility flag turns false.
            Workflow = _projectMigrationWizardData.SelectedWorkflow?.Name;
            PricingModel = _projectMigrationWizardData.SelectedPricingModel?.Name;            
            TranslationResources = _projectMigrationWizardData.SelectedTranslationEngine.Resources?.ToList();
            ProjectTemplate = _projectMigrationWizardData.SelectedProjectTemplate?.Name;
        }

        public void Save()
        {
        }
    }
}
