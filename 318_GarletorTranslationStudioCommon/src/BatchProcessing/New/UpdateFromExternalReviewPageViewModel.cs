/*
 * Wizard page for importing reviewed files back into the project, offered only when the batch task
 * includes the import-from-review template. When shared data arrives, it builds the review-file
 * data, its controller and the file explorer the user works in, then loads the task settings and
 * begins an edit on them. Each read of Settings copies the current review mappings from the file
 * data into the settings, so Submit checks and stores whatever mappings exist at that moment.
 * Submit then saves the chosen confirmation level and backup flag and ends the edit.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing.ExternalReviewMappings;
using Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer;
using Garletor.TranslationStudio.Common.BatchProcessing.UpdateFromExternalReview;
using Garletor.TranslationStudio.Common.Statistics;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
    internal class UpdateFromExternalReviewPageViewModel : AbstractWizardPageViewModel<IBatchProcessingSharedData>
    {
        /// <summary>
        /// Matched against the batch task's template or, for a complex template, against its
        /// sub-templates.
        /// </summary>
        private const string ImportFromReviewTemplateId = "Garletor.ProjectApi.AutomaticTasks.ImportFromReview";

        private readonly IPath _pathWrapper;
        private readonly IMessageService _messageService;
        private readonly IApplicationDispatcher _applicationDispatcher;
        private readonly ObservableCollection<ConfirmationLevelModel> _confirmationLevels = new ObservableCollection<ConfirmationLevelModel>();
        private IExternalReviewFileData _fileData;
        private FileExplorerViewModel _fileExplorerViewModel;
        private ImportFromReviewTaskSettings _settings;

        #region Constructor

        public UpdateFromExternalReviewPageViewModel(IPath pathWrapper, IMessageService messageService, IApplicationDispatcher applicationDispatcher)
        {
            _pathWrapper = pathWrapper;
            _messageService = messageService;
            _applicationDispatcher = applicationDispatcher;

            InitConfirmationLevels();

            PageTitle = StringResources.BatchProcessingWizard_ExternalReviewPage_Name;
            PageDescription = StringResources.BatchProcessingWizard_ExternalReviewPage_Description;
            Icon = ImageResources.BatchProcessing.ToImageSource();
        }

        #endregion

        #region Properties

        public FileExplorerViewModel FileExplorerViewModel => _fileExplorerViewModel;

        public override bool IsAvailable
        {
            get
            {
                // The page is unavailable when there is no model or template yet; a complex
                // template makes it available if any direct sub-template has this id.
                var templates = GetTaskTemplates();
                if (templates == null)
                {
                    return false;
                }
                var importFromReview = Array.Find(templates, template => template.Id == ImportFromReviewTemplateId);
                return importFromReview != null;
            }
            // Availability is derived only, so setting it throws.
            set => throw new NotSupportedException();
        }

        #endregion

        #region Public methods

        public override void SetSharedData(IBatchProcessingSharedData data)
        {
            base.SetSharedData(data);

            var helper = new DataControllerHelper(_pathWrapper, _messageService);
            // Without a file selection the review data covers the whole project; otherwise it is
            // limited to the selected files.
            var fileData = data.SelectedTranslatableFiles == null
                ? new ExternalReviewFileData(data.Project, null)
                : new ExternalReviewFileData(data.Project, data.SelectedTranslatableFiles, null);
            _fileData = fileData;
            var controller = new ExternalReviewFileDataController(helper, fileData);
            _fileExplorerViewModel = new FileExplorerViewModel(data.Project, controller, _applicationDispatcher);

            // Settings is assigned before LoadSettings, which reads _settings to pick the selected
            // level, and BeginEdit comes after loading.
            Settings = _model.Project.Settings.GetSettingsGroup<ImportFromReviewTaskSettings>();
            LoadSettings();
            Settings.BeginEdit();
        }

        public override bool Submit()
        {
            // The second condition makes the first redundant: this blocks only when no mapping
            // exists and the whole project (no selection) or at least one file is offered, so a
            // partial mapping passes.
            if ((_model.SelectedTranslatableFiles == null || Settings.ExternalReviewMappingItems.Value.Count < _model.SelectedTranslatableFiles.Length) && Settings.ExternalReviewMappingItems.Value.Count == 0)
            {
                // On this path the edit begun in SetSharedData stays open and nothing is saved.
                _messageService.ShowError(StringResources.BatchProcessingWizard_ExternalReviewWizardPage_Project_NoBilingualFilesSelected);
                return false;
            }
            // The page's choices are written into the settings only after validation passes, and
            // EndEdit then closes the edit begun in SetSharedData.
            SaveSettings();
            Settings.EndEdit();
            return true;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Fills the list in StatisticsUtil order with display names; it must be filled before
        /// LoadSettings picks the selected entry.
        /// </summary>
        private void InitConfirmationLevels()
        {
            foreach (ConfirmationLevel level in StatisticsUtil.ConfirmationLevels)
            {
                _confirmationLevels.Add(new ConfirmationLevelModel(level, StatisticsUtil.GetConfirmationLevelName(level)));
            }

        }
        #endregion

        #region ViewModel Properties

        /// <summary>
        /// Mirrors the Backup setting: LoadSettings fills it and SaveSettings writes it back.
        /// </summary>
        public bool CreateBackupChecked { get; set; }

        internal ImportFromReviewTaskSettings Settings
        {
            get
            {
                // Before SetSharedData has run there is no file data, and the settings are
                // returned unchanged.
                if (_fileData != null)
                {
                    _settings.ExternalReviewMappingItems.Value = _fileData.ExternalReviewMapping;
                }
                return _settings;
            }
            set => _settings = value;
        }

        internal void SaveSettings()
        {
            _settings.ConfirmationLevel.Value = this.SelectedConfirmationLevel.Level;
            _settings.Backup.Value = this.CreateBackupChecked;
        }

        /// <summary>
        /// First throws if the stored confirmation level matches none of the listed levels.
        /// </summary>
        internal void LoadSettings()
        {
            this.SelectedConfirmationLevel = ConfirmationLevels.First(l => l.Level.Equals(_settings.ConfirmationLevel.Value));
            this.CreateBackupChecked = _settings.Backup;
        }

        public bool BackupBeforeImportChecked { get; set; }

        public ObservableCollection<ConfirmationLevelModel> ConfirmationLevels => _confirmationLevels;

        public ConfirmationLevelModel SelectedConfirmationLevel
        {
            get => Get(() => SelectedConfirmationLevel);
            set => Set(() => SelectedConfirmationLevel, value);
        }
        #endregion

        public override string HelpId => "Batch_Processing_Import_From_Review";

        /// <summary>
        /// Returns null without a template, a complex template's sub-templates as they are, or
        /// otherwise a one-element array; nested sub-templates are not expanded.
        /// </summary>
        private ITaskTemplate[] GetTaskTemplates()
        {
            if (_model?.TaskTemplate == null)
            {
                return null;
            }
            if (_model.TaskTemplate is IComplexTaskTemplate complexTemplate)
            {
                return complexTemplate.SubTaskTemplates;
            }
            return new[] { _model.TaskTemplate };
        }
    }
}
