/*
 * Wraps one project file as a row in the batch wizard's file list, exposing its name, path, type,
 * size, language, statistics, server state and task state. Nearly every property is computed from
 * the project file on each read rather than stored, and only IsSelected goes through the
 * view-model base's Get/Set. Selection rules come from the injected strategy, which sets the
 * initial checked state and decides whether the checkbox is enabled. A merged file gets one child
 * row per part, built when the row is constructed and using the same strategy.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF
{
    public class WizardFileItem : ViewModelBase, IWizardFileItem
    {
        private readonly ProjectFileImageProvider _imageProvider;
        private readonly IFileSelectionStrategy _fileSelectionStrategy;

        public WizardFileItem(IProjectFile projectFile, IFileSelectionStrategy fileSelectionStrategy)
        {
            ProjectFile = projectFile;
            _fileSelectionStrategy = fileSelectionStrategy;
            ChildFiles = new ObservableCollection<IWizardFileItem>();
            _imageProvider = new ProjectFileImageProvider();
            // Child rows are built before this row's selection is set, and each child asks the
            // strategy about its own file.
            DetermineMergedFileInfo();
            // The row starts checked exactly when the strategy allows selecting the file; later
            // changes are kept in IsSelected.
            IsSelected = _fileSelectionStrategy.CanSelectFile(ProjectFile);
        }
        public bool IsSelected
        {
            get => Get(() => IsSelected);
            set => Set(() => IsSelected, value);
        }

        /// <summary>
        /// The strategy is asked again on every read, so this value follows changes in the shared
        /// wizard data while IsSelected keeps its last set value.
        /// </summary>
        public bool IsSelectionEnabled => _fileSelectionStrategy.CanSelectFile(ProjectFile);
        /// <summary>
        /// The cast requires the project file to be an ILanguageFile.
        /// </summary>
        public string FileName => ((ILanguageFile)ProjectFile).CurrentFilename;
        public string OriginalName => ProjectFile.Filename;

        public ImageSource ImageSource => _imageProvider.GetImageSource(ProjectFile);
        /// <summary>
        /// Prefixed with a backslash so the path reads from the project root.
        /// </summary>
        public string Path => "\\" + ProjectFile.PathInProject;

        public string FileStatus
        {
            get
            {
                var translatableFile = ProjectFile as ITranslatableFile;
                // Files without confirmation statistics, including non-translatable ones, show the
                // localized unknown text.
                if (translatableFile?.ConfirmationStatistics == null)
                {
                    return StringResources.Unknown;
                }
                return GetConfirmationLevelString(translatableFile.ConfirmationStatistics.CombinedConfirmationLevel);
            }
        }

        public int WordsCount
        {
            get
            {
                // Non-translatable files and files without analysis totals report zero words.
                if (ProjectFile is ITranslatableFile translatableFile && translatableFile.AnalysisStatistics?.Total != null)
                {
                    return translatableFile.AnalysisStatistics.Total.Words;
                }
                return 0;
            }
        }

        public double PercentComplete
        {
            get
            {
                var translatableFile = ProjectFile as ITranslatableFile;
                if (translatableFile?.ConfirmationStatistics == null)
                {
                    return 0;
                }
                // Files without confirmation statistics report 0 percent.
                return translatableFile.ConfirmationStatistics.PercentCompleteBySegments;
            }
        }

        /// <summary>
        /// Falls back to a localized no-filter text when the file has no filter definition or file
        /// type information.
        /// </summary>
        public string FileType => ProjectFile.FilterDefinition?.FileTypeInformation?.FileTypeName.Content ?? StringResources.FileListControl_NoFilterDefinition;
        public string FileTypeIdentifier => ProjectFile.FilterDefinition?.FileTypeInformation?.FileTypeDefinitionId.Id ?? StringResources.FileListControl_NoFilterDefinition;

        /// <summary>
        /// Shows whole kilobytes plus one for any non-empty file: 1 byte gives 1 KB, 1024 bytes
        /// gives 2 KB and 0 bytes gives 0 KB. The N0 format adds group separators.
        /// </summary>
        public string Size => string.Format("{0:N0} KB", ProjectFile.Size == 0 ? 0 : ProjectFile.Size / 1024 + 1);
        public ObservableCollection<IWizardFileItem> ChildFiles { get; }

        public bool IsMergedFile { get; private set; }

        public string LanguageDisplayName => ProjectFile.Language.DisplayName;

        /// <summary>
        /// A new LanguageItem with a new flag is built on each read.
        /// </summary>
        public LanguageItem Language => GetLanguageItem();

        /// <summary>
        /// The icon is looked up by the status key that GetServerFileStatus returns.
        /// </summary>
        public DrawingImage FileStatusIcon => ProjectServerIcons.GetIcon(GetServerFileStatus());

        public string CheckedOutTo => GetCheckedOutToUser();

        public string LocalFileState => ProjectServerUtil.GetLocalFileStateName(ProjectFile.LocalFileState);

        /// <summary>
        /// Server columns are shown only for published projects.
        /// </summary>
        public bool IsServerColumnVisible => ProjectFile.Project.IsPublished;

        public string StatusIconToolTip => GetToolTip();

        public IProjectFile ProjectFile { get; }

        /// <summary>
        /// Status and progress show only for target-language translatable files; source and
        /// non-translatable files hide them.
        /// </summary>
        public bool IsStatusVisible
        {
            get
            {
                var translatableFile = ProjectFile as ITranslatableFile;
                return translatableFile != null && !translatableFile.IsSource;
            }
        }

        public bool IsProgressVisible
        {
            get
            {
                var translatableFile = ProjectFile as ITranslatableFile;
                return translatableFile != null && !translatableFile.IsSource;
            }
        }

        /// <summary>
        /// Holds text set from outside; ToString returns it, so it is null until something sets it.
        /// </summary>
        public string SelectedCellString { get; set; }

        public string TaskName
        {
            get
            {
                var translatableFile = ProjectFile as ITranslatableFile;
                // Shows "n/a" when the file is not translatable or has no task file assigned by
                // the current user.
                if (translatableFile?.LastTaskFileAssignedByMe == null)
                {
                    return "n/a";
                }

                return (ProjectFile as ITranslatableFile).LastTaskFileAssignedByMe.Task.Name;
            }
        }

        public DrawingImage TaskStatusIcon
        {
            get
            {
                if (GetTaskFileStatus() != null)
                {
                    return ProjectServerIcons.GetIcon(GetTaskFileStatus());
                }
                return null;
            }
        }

        public string Usage => GetFileRole(ProjectFile.FileRole);

        public override string ToString()
        {
            return SelectedCellString;
        }

        private LanguageItem GetLanguageItem()
        {
            SelectableFlag selectableFlag = new SelectableFlag(ProjectFile.Language);

            return new LanguageItem(selectableFlag);
        }

        /// <summary>
        /// Sets IsMergedFile, and for a merged file adds a row per child; each child row repeats
        /// this check for its own file.
        /// </summary>
        private void DetermineMergedFileInfo()
        {
            var mergedFile = ProjectFile as IMergedTranslatableFile;
            IsMergedFile = mergedFile != null;
            if (IsMergedFile)
            {
                IEnumerable<WizardFileItem> childFiles = mergedFile.ChildFiles.Select(f => new WizardFileItem(f, _fileSelectionStrategy));
                foreach (var childFile in childFiles)
                {
                    ChildFiles.Add(childFile);
                }
            }
        }

        private string GetConfirmationLevelString(CombinedConfirmationLevel? confirmationLevel)
        {
            // The map is rebuilt on every call, and a null level or one missing from the map falls
            // back to the literal "Unknown".
            var levelNameMap = new Dictionary<CombinedConfirmationLevel, string>()
            {
                {CombinedConfirmationLevel.Unspecified, StringResources.ConfirmationStatus_Unspecified},
                {CombinedConfirmationLevel.InTranslation, StringResources.ConfirmationStatus_InTranslation},
                {CombinedConfirmationLevel.Translated, StringResources.ConfirmationStatus_Translated},
                {CombinedConfirmationLevel.InReview, StringResources.ConfirmationStatus_InReview},
                {CombinedConfirmationLevel.RejectedTranslation, StringResources.ConfirmationStatus_RejectedTranslation},
                {CombinedConfirmationLevel.ApprovedTranslation, StringResources.ConfirmationStatus_ApprovedTranslation},
                {CombinedConfirmationLevel.InSignOff, StringResources.ConfirmationStatus_InSignOff},
                {CombinedConfirmationLevel.RejectedSignOff, StringResources.ConfirmationStatus_RejectedSignOff},
                {CombinedConfirmationLevel.ApprovedSignOff, StringResources.ConfirmationStatus_ApprovedSignOff}
            };

            if (confirmationLevel.HasValue && levelNameMap.TryGetValue(confirmationLevel.Value, out var levelName))
            {
                return levelName;
            }
            return "Unknown";
        }

        private string GetCheckedOutToUser()
        {
            // Files checked out online show a fixed label instead of a user name.
            return ProjectFile.IsCheckedOutOnline
                ? StringResources.FileListItem_CheckedOutOnlineUser
                : UserHelper.GetDisplayName(ProjectFile.CheckedOutTo);
        }

        /// <summary>
        /// Checks run in a fixed order and the first match wins: canceled, newly added locally,
        /// checked out to the current user (modified or not), checked out to anyone else, otherwise
        /// the plain file name.
        /// </summary>
        private string GetToolTip()
        {
            if (ProjectFile.IsCanceled)
            {
                return string.Format(StringResources.FileListControl_ActualNameColumn_ToolTip_Canceled, FileName);
            }

            if (ProjectFile.LocalFileState == Garletor.ProjectApi.LocalFileState.Added)
            {
                return string.Format(StringResources.FileListControl_ActualNameColumn_ToolTip_Added, FileName);
            }

            if (ProjectFile.CheckedOutToMe)
            {
                if (ProjectFile.LocalFileState == Garletor.ProjectApi.LocalFileState.Modified)
                {
                    return string.Format(StringResources.FileListControl_ActualNameColumn_ToolTip_CheckedOutAndModified, FileName);
                }
                return string.Format(StringResources.FileListControl_ActualNameColumn_ToolTip_CheckedOut, FileName);
            }

            if (ProjectFile.CheckedOut)
            {
                return string.Format(StringResources.FileListControl_ActualNameColumn_ToolTip_CheckedOutToOther, FileName, CheckedOutTo);
            }

            return FileName;
        }

        /// <summary>
        /// Returns a ProjectServerIcons key in nearly the tooltip's order, except that a checkout
        /// by another user is tested before one by the current user and yields "Locked".
        /// </summary>
        private string GetServerFileStatus()
        {
            if (ProjectFile.IsCanceled)
            {
                return "Canceled";
            }
            if (ProjectFile.LocalFileState == Garletor.ProjectApi.LocalFileState.Added)
            {
                return "NewlyAdded";
            }
            if (ProjectFile.CheckedOutToAnotherUser)
            {
                return "Locked";
            }
            if (ProjectFile.CheckedOutToMe)
            {
                return ProjectFile.LocalFileState == Garletor.ProjectApi.LocalFileState.Modified ? "CheckedOutAndModified" : "CheckedOut";
            }
            return "None";
        }

        /// <summary>
        /// The three known roles map to localized names, and any other role shows its enum name.
        /// </summary>
        private static string GetFileRole(FileRole fileRole)
        {
            switch (fileRole)
            {
                case FileRole.Translatable:
                    return StringResources.OneStep_FileUsage_Translatable;
                case FileRole.Localizable:
                    return StringResources.OneStep_FileUsage_Localizable;
                case FileRole.Reference:
                    return StringResources.OneStep_FileUsage_Reference;
                default:
                    return fileRole.ToString();
            }
        }

        /// <summary>
        /// Returns an icon key, or null when the current user has no assigned task file, which
        /// leaves TaskStatusIcon null. Completion wins; a manual task still Assigned gives
        /// "TaskAssigned", and every other case gives "TaskStarted".
        /// </summary>
        private string GetTaskFileStatus()
        {
            var translatableFile = ProjectFile as ITranslatableFile;

            if (translatableFile?.LastTaskFileAssignedByMe == null)
            {
                return null;
            }

            if (translatableFile.LastTaskFileAssignedByMe.IsComplete)
            {
                return "TaskCompleted";
            }

            if (translatableFile.LastTaskFileAssignedByMe.Task is IManualTask manualTask)
            {
                return manualTask.Status == TaskStatus.Assigned ? "TaskAssigned" : "TaskStarted";
            }

            return "TaskStarted";
        }
    }
}
