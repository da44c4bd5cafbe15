/*
 * View model for updating a project from external review files. It shows a file explorer over the
 * given data controller and lists every confirmation level for the user to pick. LoadSettings
 * copies the confirmation level and backup flag from an ImportFromReviewTaskSettings object into
 * bindable properties, and SaveSettings copies them back. Settings must be assigned before either
 * is called. Reading Settings also pushes the current review file mapping into the settings.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Common.Licensing.Provider.Core.UI.Mvvm;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Common.BatchProcessing.ExternalReviewMappings;
using Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer;
using Garletor.TranslationStudio.Common.Statistics;

namespace Garletor.TranslationStudio.Common.BatchProcessing.UpdateFromExternalReview
{
    public class UpdateFromExternalReviewViewModel : ViewModelBase
    {
        private IProject _project;
        private IExternalReviewFileData _fileData;
        private readonly FileExplorerViewModel _fileExplorerViewModel;
        private ImportFromReviewTaskSettings _settings;
        /// <summary>
        /// Filled once in the constructor, in the order StatisticsUtil gives the levels.
        /// </summary>
        private readonly ObservableCollection<ConfirmationLevelModel> _confirmationLevels = new ObservableCollection<ConfirmationLevelModel>();

        public UpdateFromExternalReviewViewModel(IProject project, IExternalReviewFileData fileData, IDataController controller, IApplicationDispatcher applicationDispatcher)
        {
            _project = project;
            _fileData = fileData;
            _fileExplorerViewModel = new FileExplorerViewModel(_project, controller, applicationDispatcher);

            InitConfirmationLevels();
        }

        public FileExplorerViewModel FileExplorerViewModel
        {
            get { return _fileExplorerViewModel; }
        }



        private void InitConfirmationLevels()
        {
            foreach (var cl in StatisticsUtil.ConfirmationLevels)
            {
                _confirmationLevels.Add(new ConfirmationLevelModel(cl, StatisticsUtil.GetConfirmationLevelName(cl)));
            }
        }

        public bool CreateBackupChecked { get; set; }



        public ImportFromReviewTaskSettings Settings
        {
            get
            {
                if (_fileData != null)
                {
                    // Refreshed on every read, so the returned settings carry the mapping as it is
                    // at that moment.
                    _settings.ExternalReviewMappingItems.Value = _fileData.ExternalReviewMapping;
                }

                return _settings;
            }
            set
            {
                _settings = value;
            }
        }

        public void SaveSettings()
        {
            // SelectedConfirmationLevel must be non-null here, for example after LoadSettings.
            _settings.ConfirmationLevel.Value = SelectedConfirmationLevel.Level;
            _settings.Backup.Value = CreateBackupChecked;
        }

        public void LoadSettings()
        {
            // First throws InvalidOperationException if no listed level equals the stored one, so
            // the stored value must be one of StatisticsUtil's levels.
            SelectedConfirmationLevel = ConfirmationLevels.First(l => l.Level.Equals(_settings.ConfirmationLevel.Value));
            CreateBackupChecked = (bool)_settings.Backup;
        }

        public bool BackupBeforeImportChecked { get; set; }


        public ObservableCollection<ConfirmationLevelModel> ConfirmationLevels
        {
            get { return _confirmationLevels; }
        }

        public ConfirmationLevelModel SelectedConfirmationLevel
        {
            get { return Get<ConfirmationLevelModel>(() => this.SelectedConfirmationLevel); }
            set { Set(() => this.SelectedConfirmationLevel, value); }
        }
    }
}
