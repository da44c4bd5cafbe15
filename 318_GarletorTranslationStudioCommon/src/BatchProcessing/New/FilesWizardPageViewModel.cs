/*
 * Lists a project's translatable files on a batch-processing wizard page, lets the user tick them,
 * and passes the ticked files to the shared wizard model. The host must call SetSharedData first:
 * it stores the project and decides whether the page is shown at all. OnShow then rebuilds the
 * file rows from the shared model, groups them by language, and sets a status message. That
 * message comes from the server connection state and the state of each file. Submit copies the
 * ticked translatable files back into the shared model and will not advance when none are ticked.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Data;
using Image = System.Drawing.Image;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
    internal class FilesWizardPageViewModel : AbstractWizardPageViewModel<IBatchProcessingSharedData>
    {
        /// <summary>
        /// Set only in SetSharedData, so TargetLanguagesFlags and IsServerColumnVisible throw a
        /// NullReferenceException if the view reads them before shared data arrives.
        /// </summary>
        private IProject _project;
        private readonly IMessageService _messageService;

        public FilesWizardPageViewModel(IMessageService messageService)
        {
            _messageService = messageService;

            // Created once and later only cleared and refilled, so the default view from
            // CollectionViewSource stays the same instance and keeps its grouping between visits
            // to the page.
            ProjectTargetFiles = new ObservableCollection<IWizardFileItem>();

            PageTitle = Garletor.TranslationStudio.Common.StringResources.BatchProcessingWizard_FilesWizardPage_Name;
            PageDescription = Garletor.TranslationStudio.Common.StringResources.BatchProcessingWizard_FilesWizardPage_Description;
            Icon = ImageResources.BatchProcessing.ToImageSource();

            SpacePressedCommand = new RelayCommand(SpacePressed);
        }

        public ICommand SpacePressedCommand { get; set; }

        public override void SetSharedData(IBatchProcessingSharedData data)
        {
            base.SetSharedData(data);
            _project = data.Project;

            // The page is offered in MultifileTargetCheck mode, or in any mode when the project is
            // published. An unpublished project in any other mode hides the page. Short-circuiting
            // means Project is not read in MultifileTargetCheck mode.
            IsAvailable = data.Mode == BatchProcessingMode.MultifileTargetCheck || data.Project.IsPublished;
        }

        public override void OnShow(bool navigatesForward)
        {
            base.OnShow(navigatesForward);

            // Rows are rebuilt before grouping is applied to their view. UpdateMessage reads the
            // shared model directly rather than these rows.
            InitializeFiles();
            InitializeGroupsAndFilters();

            UpdateMessage();
        }

        public override bool Submit()
        {
            var allCheckedFiles = GetCheckedFiles();
            // Returning false keeps the wizard on this page after the error is shown.
            if (allCheckedFiles.Length == 0)
            {
                _messageService.ShowError(Garletor.TranslationStudio.Common.StringResources.BatchProcessingWizard_FilesWizardPage_SelectFile);
                return false;
            }

            _model.SelectedTranslatableFiles = allCheckedFiles;
            return true;
        }

        public ObservableCollection<IWizardFileItem> ProjectTargetFiles { get; set; }

        /// <summary>
        /// WPF returns the same default view for the same collection instance, so group
        /// descriptions added here persist across OnShow calls.
        /// </summary>
        public ICollectionView FilesListItemsTarget => CollectionViewSource.GetDefaultView(ProjectTargetFiles);

        /// <summary>
        /// Filled by the view. SpacePressed casts every element to IWizardFileItem, so it must hold
        /// only such items and must not be null when the command runs.
        /// </summary>
        public IEnumerable SelectedFiles { get; set; }

        public Dictionary<string, Image> TargetLanguagesFlags
        {
            get
            {
                // A fresh dictionary is built on every read, keyed by display name. Add throws if
                // two target languages share a display name.
                Dictionary<string, Image> targetLanguagesFlags = new Dictionary<string, Image>();
                foreach (Language targetLang in _project.TargetLanguages)
                {
                    Image img = targetLang.GetFlagImage(true, 1, 24);
                    targetLanguagesFlags.Add(targetLang.DisplayName, img);
                }

                return targetLanguagesFlags;
            }
        }

        public DataGridCellInfo CurrentCell
        {
            get => Get(() => CurrentCell);
            set
            {
                Set(() => CurrentCell, value);
                // Reads back the value just stored. An invalid cell, or an item of another type,
                // yields null and ends the setter.
                IWizardFileItem wfi = CurrentCell.IsValid ? CurrentCell.Item as IWizardFileItem : null; 
                string path = value.Column?.SortMemberPath;
                // Only cells in the column whose sort member path is exactly FileName go on to
                // update the item.
                if (wfi == null || string.IsNullOrEmpty(path) || path != "FileName")
                {
                    return;
                }
				
                // Reads the property named by the sort path through reflection. For example, a row
                // whose FileName is a.docx gets a.docx as its SelectedCellString.
                object item = wfi.GetType().GetProperty(path).GetValue(wfi, null);
                if (item == null)
                {
                    return;
                }

                wfi.SelectedCellString = item.ToString();
            }
        }

        /// <summary>
        /// The server column is meaningful only for a published project.
        /// </summary>
        public bool IsServerColumnVisible => _project.IsPublished;

        public bool IsWarningVisible
        {
            get => Get(() => IsWarningVisible);
            set => Set(() => IsWarningVisible, value);
        }

        public bool IsErrorVisible
        {
            get => Get(() => IsErrorVisible);
            set => Set(() => IsErrorVisible, value);
        }

        /// <summary>
        /// Ties the computed flag to the two flags it is derived from.
        /// </summary>
        [DependsUpon(nameof(IsErrorVisible))]
        [DependsUpon(nameof(IsWarningVisible))]
        public bool IsMessageVisible
        {
            get => IsErrorVisible || IsWarningVisible;
        }

        public string Message
        {
            get => Get(() => Message);
            set => Set(() => Message, value);
        }

        public override string HelpId => "Batch_Processing_Wizard_Files";

        internal ITranslatableFile[] GetCheckedFiles()
        {
            // Keeps the order of ProjectTargetFiles. Ticked rows whose project file is not an
            // ITranslatableFile are silently dropped.
            return ProjectTargetFiles.Where(f => f.IsSelected && f.ProjectFile is ITranslatableFile).Select(f => f.ProjectFile as ITranslatableFile).ToArray();
        }

        private void SpacePressed()
        {
            // Each enabled row is flipped on its own, so a mixed selection stays mixed. For
            // example, ticked plus unticked becomes unticked plus ticked.
            IEnumerable<IWizardFileItem> selected = SelectedFiles.Cast<IWizardFileItem>().Where(f => f.IsSelectionEnabled);
            foreach (IWizardFileItem file in selected)
            {
                file.IsSelected = !file.IsSelected;
            }
        }

        private void UpdateMessage()
        {
            // Checks run in order and the first match wins. Because All is true on an empty
            // sequence, a disconnected project with no translatable files reports all files
            // missing, and a connected one reports all files checked out to another user.
            if (_model.Project.IsPublished)
            {
                string localFileStateMessage = GetServerStatusMessage();

                // no connection to the server, project published
                //  - All files in the project are missing
                if (!_model.SuccessFullyConnectedAndLoggedOn && _model.TranslatableFiles.All(f => f.LocalFileState == LocalFileState.LocalMissing))
                {
                    Message = string.Format(StringResources.BatchProcessingWizard_FilesWizardPage_AllMissing, localFileStateMessage);
                    IsErrorVisible = true;
                    IsWarningVisible = false;
                    return;
                }

                // no connection to the server, project published
                // - Some files in the project are missing
                if (!_model.SuccessFullyConnectedAndLoggedOn && _model.TranslatableFiles.Any(f => f.LocalFileState == LocalFileState.LocalMissing))
                {
                    Message = string.Format(StringResources.BatchProcessingWizard_FilesWizardPage_SomeMissing, localFileStateMessage);
                    IsErrorVisible = true;
                    IsWarningVisible = false;
                    return;
                }

                // connected to the server, but all files are checked out to another user
                if (_model.SuccessFullyConnectedAndLoggedOn && _model.TranslatableFiles.All(f => f.CheckedOutToAnotherUser))
                {
                    Message = StringResources.BatchProcessingWizard_FilesWizardPage_AllCheckedOutToAnotherUser;
                    IsErrorVisible = true;
                    IsWarningVisible = false;
                    return;
                }

                // connected to the server, but some files are checked out to another user
                if (_model.SuccessFullyConnectedAndLoggedOn && _model.TranslatableFiles.Any(f => f.CheckedOutToAnotherUser))
                {
                    Message = StringResources.BatchProcessingWizard_FilesWizardPage_SomeCheckedOutToAnotherUser;
                    IsErrorVisible = true;
                    IsWarningVisible = false;
                    return;
                }

                // no connection to the server, project published
                //  - All files in the project are not checked out
                if (!_model.SuccessFullyConnectedAndLoggedOn && _model.TranslatableFiles.All(f => !f.CheckedOutToMe && !(f.LocalFileState == LocalFileState.Readonly)))
                {
                    // Files whose local state is Readonly are not counted as missing a check-out
                    // here.
                    Message = string.Format(StringResources.BatchProcessing_AllFilesNotCheckedOut, localFileStateMessage);
                    IsErrorVisible = false;
                    IsWarningVisible = true;
                    return;
                }

                // no connection to the server, project published
                //  - Some files in the project are not checked out
                if (!_model.SuccessFullyConnectedAndLoggedOn && _model.TranslatableFiles.Any(f => !f.CheckedOutToMe && !(f.LocalFileState == LocalFileState.Readonly)))
                {
                    Message = string.Format(StringResources.BatchProcessing_SomeFilesNotCheckedOut, localFileStateMessage);
                    IsErrorVisible = false;
                    IsWarningVisible = true;
                    return;
                }

                // no connection to the server, project published
                if (!_model.SuccessFullyConnectedAndLoggedOn)
                {
                    // Reached when disconnected but no file is missing or lacking a check-out; the
                    // data may simply be out of date.
                    Message = string.Format(StringResources.BatchProcessing_NoServerConnectionOutOfDateData, localFileStateMessage);
                    IsErrorVisible = false;
                    IsWarningVisible = true;
                    return;
                }

                // Cancellation is only checked once the connection checks have passed, so a
                // disconnected project never reaches it.
                if (_model.TranslatableFiles.All(f => f.IsCanceled == true))
                {
                    Message = StringResources.BatchProcessing_AllFilesCanceled;
                    IsErrorVisible = false;
                    IsWarningVisible = true;
                    return;
                }

                if (_model.TranslatableFiles.Any(f => f.IsCanceled == true))
                {
                    Message = StringResources.BatchProcessing_SomeFilesCanceled;
                    IsErrorVisible = false;
                    IsWarningVisible = true;
                    return;
                }

                // Message keeps its previous text, but IsMessageVisible turns false, so nothing is
                // displayed.
                IsErrorVisible = false;
                IsWarningVisible = false;
            }
            else
            {
                // project not published
                IsErrorVisible = false;
                IsWarningVisible = false;
            }
        }
        private string GetServerStatusMessage()
        {
            // Priority is logon cancelled, then logon failed, then connection error. A null result
            // is formatted as an empty string by string.Format in the messages above.
            if (_model.LogonCancelled)
            {
                return StringResources.BatchProcessingWizard_FilesWizardPage_LogonCancelled;
            }

            if (_model.LogonFailed)
            {
                return StringResources.BatchProcessingWizard_FilesWizardPage_LogonFailed;
            }

            if (_model.ServerConnectionError)
            {
                return StringResources.BatchProcessingWizard_FilesWizardPage_ServerConnectionFailed;
            }

            return null;
        }

        private void InitializeFiles()
        {
            // Clearing prevents duplicate rows when the user navigates back to this page. Earlier
            // tick states are discarded, because fresh items are created.
            ProjectTargetFiles.Clear();

            foreach (ITranslatableFile file in _model.TranslatableFiles)
            {
                // Each row gets its own selection strategy built over the shared model.
                ProjectTargetFiles.Add(new WizardFileItem(file, new TranslatableFileSelectionStrategy(_model)));
            }
        }

        private void InitializeGroupsAndFilters()
        {
            // The guard stops a second identical grouping being added each time the page is shown,
            // since the view outlives individual visits.
            if (FilesListItemsTarget.GroupDescriptions.Count == 0)
                FilesListItemsTarget.GroupDescriptions.Add(new PropertyGroupDescription(nameof(WizardFileItem.LanguageDisplayName)));
        }
    }
}
