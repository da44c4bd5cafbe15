using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Drawing;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF
{
    public class FilesWizardPageViewModel : ViewModelBase
    {
        private IBatchProcessingWizardData _wizardData;

        public FilesWizardPageViewModel(IProject project)
        {
            Project = project;
            ProjectTargetFiles = new ObservableCollection<IWizardFileItem>();
        }

        public IProject Project { get; }

        public IBatchProcessingWizardData WizardData
        {
            get { return _wizardData; }
            // Each assignment appends the files to ProjectTargetFiles again, so assigning twice
            // duplicates the rows.
            set
            {
                _wizardData = value;
                InitializeFiles();
                InitializeGroupsAndFilters();
                UpdateMessage();
            }
        }

        public ObservableCollection<IWizardFileItem> ProjectTargetFiles
        { get; set; }

        public ICollectionView FilesListItemsTarget
        {
            get { return CollectionViewSource.GetDefaultView(ProjectTargetFiles); }
        }

        /// <summary>
        /// Keyed by display name, so two target languages with the same display name would make Add
        /// throw.
        /// </summary>
        public Dictionary<string, System.Drawing.Image> TargetLanguagesFlags
        {
            get
            {
                var flags = new Dictionary<string, System.Drawing.Image>();
                foreach (var language in Project.TargetLanguages)
                {
                    var image = language.GetFlagImage(true, 1f, 24);
                    flags.Add(language.DisplayName, image);
                }

                return flags;
            }
        }

        public DataGridCellInfo CurrentCell
        {
            get { return Get(() => CurrentCell); }
            set
            {
                Set(() => CurrentCell, value);

                // Does the same job as the view's cell-selection handler: copies the FileName
                // value onto the item.
                var item = CurrentCell.IsValid ? CurrentCell.Item as IWizardFileItem : null;
                var sortMemberPath = value.Column?.SortMemberPath;
                if (item == null || string.IsNullOrEmpty(sortMemberPath) || sortMemberPath != "FileName")
                {
                    return;
                }

                var link = item.GetType().GetProperty(sortMemberPath).GetValue(item, null);
                if (link == null)
                {
                    return;
                }

                item.SelectedCellString = link.ToString();
            }
        }

        public bool IsServerColumnVisible
        {
            get
            {
                return Project.IsPublished;
            }
        }

        public bool IsWarningVisible
        {
            get { return Get(() => IsWarningVisible); }
            set { Set(() => IsWarningVisible, value); }
        }

        public bool IsErrorVisible
        {
            get { return Get(() => IsErrorVisible); }
            set { Set(() => IsErrorVisible, value); }
        }

        [DependsUpon("IsErrorVisible")]
        [DependsUpon("IsWarningVisible")]
        public bool IsMessageVisible
        {
            get { return IsErrorVisible || IsWarningVisible; }
        }

        public string Message
        {
            get { return Get(() => Message); }
            set { Set(() => Message, value); }
        }

        /// <summary>
        /// Only checked rows whose project file is translatable are returned; the rest are skipped.
        /// </summary>
        public ITranslatableFile[] GetCheckedFiles()
        {
            return
                ProjectTargetFiles.Where(f => f.IsSelected && f.ProjectFile is ITranslatableFile).Select(
                    f => f.ProjectFile as ITranslatableFile).ToArray();
        }
        /// <summary>
        /// Server-project messages are checked in order of severity and the first match wins:
        /// missing files when offline, files checked out by others when online, then
        /// not-checked-out or stale-data warnings when offline. Local projects clear both flags.
        /// </summary>
        private void UpdateMessage()
        {
            if (WizardData.Project.IsPublished)
            {
                string serverStatusMessage = GetServerStatusMessage();
                if (!WizardData.SuccessFullyConnectedAndLoggedOn)
                {
                    // All() is true for an empty list, so a project with no files shows the
                    // all-missing error when offline.
                    if (WizardData.TranslatableFiles.All(f => f.LocalFileState == LocalFileState.Missing))
                    {
                        Message = String.Format(StringResources.BatchProcessingWizard_FilesWizardPage_AllMissing, serverStatusMessage);
                        IsErrorVisible = true;
                        IsWarningVisible = false;
                        return;
                    }
                }

                if (!WizardData.SuccessFullyConnectedAndLoggedOn)
                {
                    if (WizardData.TranslatableFiles.Any(f => f.LocalFileState == LocalFileState.Missing))
                    {
                        Message = String.Format(StringResources.BatchProcessingWizard_FilesWizardPage_SomeMissing, serverStatusMessage);
                        IsErrorVisible = true;
                        IsWarningVisible = false;
                        return;
                    }
                }

                if (WizardData.SuccessFullyConnectedAndLoggedOn)
                {
                    if (WizardData.TranslatableFiles.All(f => f.CheckedOutToAnotherUser))
                    {
                        Message = StringResources.BatchProcessingWizard_FilesWizardPage_AllCheckedOutToAnotherUser;
                        IsErrorVisible = true;
                        IsWarningVisible = false;
                        return;
                    }
                }

                if (WizardData.SuccessFullyConnectedAndLoggedOn)
                {
                    if (WizardData.TranslatableFiles.Any(f => f.CheckedOutToAnotherUser))
                    {
                        Message = StringResources.BatchProcessingWizard_FilesWizardPage_SomeCheckedOutToAnotherUser;
                        IsErrorVisible = true;
                        IsWarningVisible = false;
                        return;
                    }
                }

                if (!WizardData.SuccessFullyConnectedAndLoggedOn)
                {
                    // Files added locally are exempt, since they need no checkout.
                    if (WizardData.TranslatableFiles.All(f => !f.CheckedOutToMe && f.LocalFileState != LocalFileState.Added))
                    {
                        Message = String.Format(StringResources.BatchProcessing_AllFilesNotCheckedOut, serverStatusMessage);
                        IsErrorVisible = false;
                        IsWarningVisible = true;
                        return;
                    }
                }

                if (!WizardData.SuccessFullyConnectedAndLoggedOn)
                {
                    if (WizardData.TranslatableFiles.Any(f => !f.CheckedOutToMe && f.LocalFileState != LocalFileState.Added))
                    {
                        Message = String.Format(StringResources.BatchProcessing_SomeFilesNotCheckedOut, serverStatusMessage);
                        IsErrorVisible = false;
                        IsWarningVisible = true;
                        return;
                    }
                }

                // Offline with nothing else to report still warns that the data may be out of
                // date.
                if (!WizardData.SuccessFullyConnectedAndLoggedOn)
                {
                    Message = String.Format(StringResources.BatchProcessing_NoServerConnectionOutOfDateData, serverStatusMessage);
                    IsErrorVisible = false;
                    IsWarningVisible = true;
                    return;
                }
            }

            IsErrorVisible = false;
            IsWarningVisible = false;
        }

        /// <summary>
        /// Gives the reason for the connection failure, checking a cancelled logon before a failed
        /// one and before a connection error; null when none is set.
        /// </summary>
        private string GetServerStatusMessage()
        {
            if (WizardData.LogonCancelled)
            {
                return StringResources.BatchProcessingWizard_FilesWizardPage_LogonCancelled;
            }
            if (WizardData.LogonFailed)
            {
                return StringResources.BatchProcessingWizard_FilesWizardPage_LogonFailed;
            }
            if (WizardData.ServerConnectionError)
            {
                return StringResources.BatchProcessingWizard_FilesWizardPage_ServerConnectionFailed;
            }
            return null;
        }

        private void InitializeFiles()
        {
            foreach (var projectFile in WizardData.TranslatableFiles)
            {
                ProjectTargetFiles.Add(new WizardFileItem(projectFile, new TranslatableFileSelectionStrategy(_wizardData)));
            }
        }

        private void InitializeGroupsAndFilters()
        {
            // Adds language grouping only once, because the default view is shared and keeps its
            // group descriptions.
            if (FilesListItemsTarget.GroupDescriptions.Count == 0)
            {
                FilesListItemsTarget.GroupDescriptions.Add(new PropertyGroupDescription("LanguageDisplayName"));
            }
        }
    }
}
