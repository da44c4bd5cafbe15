/*
 * Wraps one project file as a row of the package wizard's file list, turning its statistics,
 * server check-out state, task assignment and role into display strings, icons and flags. The
 * constructor pairs the file with its package data, builds a child row for each file inside a
 * merged file, and marks the row as reference when either the file role or the package data
 * purpose says so. Most display values are worked out again on each read from ProjectFile and the
 * interfaces it may implement (ITranslatableFile, ILocalizableFile, IMergedTranslatableFile). The
 * one value written back is the file purpose in PackageFileData, which SetAsReference keeps in
 * step.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Windows.Media;
using Garletor.ProjectApi;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;
using ProjectFileImageProvider = Garletor.TranslationStudio.Common.AddFilesControl.ProjectFileImageProvider;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
    public class CreatePackageFileItem : Garletor.Desktop.Platform.MVVM.ViewModelBase, ICreatePackageFileItem
    {
        private readonly ProjectFileImageProvider _imageProvider;
        /// <summary>
        /// Null when the file is not localizable, which makes CanAddAsWorkFile false.
        /// </summary>
        private readonly ILocalizableFile _localizableFile;
        /// <summary>
        /// Set by the parent row right after it builds a child of a merged file; being internal
        /// lets DetermineMergedFileInfo set it on another instance.
        /// </summary>
        internal bool _isChildFile;

        public CreatePackageFileItem(IProjectFile projectFile, IProjectPackageFileData packageFileData)
        {
            ProjectFile = projectFile;
            PackageFileData = packageFileData;
            ChildFiles = new ObservableCollection<ICreatePackageFileItem>();
            _imageProvider = new ProjectFileImageProvider();
            _localizableFile = projectFile as ILocalizableFile;

            // Runs before the reference check below, so child rows are built even for a reference
            // file; each child gets its own package data and reads its own role.
            DetermineMergedFileInfo();

            // Either source is enough, and the setter then also forces PackageFileData.FilePurpose
            // to Reference, so a file with role Reference but purpose Localize ends up with
            // purpose Reference; if neither holds, the setter is not called and the existing
            // purpose is left as it is.
            if(ProjectFile.FileRole == FileRole.Reference || packageFileData.FilePurpose == FilePurpose.Reference)
            {
                SetAsReference = true;
            }
        }

        /// <summary>
        /// Assumes ProjectFile implements ILanguageFile; otherwise the cast gives null and reading
        /// the name throws.
        /// </summary>
        public string FileName => (ProjectFile as ILanguageFile).CurrentFilename;

        public string OriginalName => ProjectFile.Filename;

        public ImageSource ImageSource => _imageProvider.GetImageSource(ProjectFile);

        public bool SetAsReference
        {
            get => Get(() => SetAsReference);

            set
            {
                Set(() => SetAsReference, value);
                // Writes through to the package data on every set, so clearing the flag sets
                // Localize whatever the purpose was before.
                PackageFileData.FilePurpose = value ? FilePurpose.Reference : FilePurpose.Localize;
            }
        }

        public bool CanAddAsWorkFile
        {
            get
            {
                // Non-localizable files and the children of a merged file can never be work files.
                if(_localizableFile == null || _isChildFile)
                {
                    return false;
                }

                // A source file that already has target-language files is excluded.
                if(_localizableFile.IsSource && _localizableFile.HasTargetLanguageFiles)
                {
                    return false;
                }

                // Otherwise allowed unless another user holds the check-out.
                return !_localizableFile.CheckedOutToAnotherUser;
            }
        }

        /// <summary>
        /// Prefixes a backslash so the path reads as rooted in the project, e.g. a PathInProject of
        /// fr-FR shows as \fr-FR.
        /// </summary>
        public string Path => "\\" + ProjectFile.PathInProject;

        public string FileStatus
        {
            get
            {
                var translatableFile = ProjectFile as ITranslatableFile;
                // Non-translatable files and files without confirmation statistics show the
                // Unknown resource text.
                if(translatableFile?.ConfirmationStatistics == null)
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
                var translatableFile = ProjectFile as ITranslatableFile;
                // Zero when the file is not translatable or has no analysis totals.
                return translatableFile?.AnalysisStatistics?.Total?.Words == null ? 0 : translatableFile.AnalysisStatistics.Total.Words;
            }
        }

        public double PercentComplete
        {
            get
            {
                var translatableFile = ProjectFile as ITranslatableFile;
                if(translatableFile?.ConfirmationStatistics == null)
                {
                    return 0.0;
                }

                return translatableFile.ConfirmationStatistics.PercentCompleteBySegments;
            }
        }

        /// <summary>
        /// Falls back to the no-filter-definition text when the file has no filter definition or no
        /// file type information; the identifier below does the same.
        /// </summary>
        public string FileType => ProjectFile.FilterDefinition?.FileTypeInformation?.FileTypeName.Content ?? StringResources.CreateProjectPackageWizard_FilesList_NoFilterDefinition;

        public string FileTypeIdentifier => ProjectFile.FilterDefinition?.FileTypeInformation?.FileTypeDefinitionId.Id ?? StringResources.CreateProjectPackageWizard_FilesList_NoFilterDefinition;

        /// <summary>
        /// Rounds up to whole kilobytes except for empty files: 0 bytes shows 0 KB, 1 byte gives 0
        /// + 1 = 1 KB, 1500 bytes gives 1500 / 1024 = 1, plus 1 = 2 KB; N0 adds group separators
        /// for large values.
        /// </summary>
        public string Size => $@"{(ProjectFile.Size == 0 ? 0 : ProjectFile.Size / 1024 + 1):N0} KB";

        public ObservableCollection<ICreatePackageFileItem> ChildFiles { get; }

        public bool IsMergedFile { get; private set; }

        public string LanguageDisplayName => ProjectFile.Language.DisplayName;

        public LanguageItem Language => GetLanguageItem();

        /// <summary>
        /// The status key from GetServerFileStatus picks the icon.
        /// </summary>
        public DrawingImage FileStatusIcon => ProjectServerIcons.GetIcon(GetServerFileStatus());

        public string CheckedOutTo => GetCheckedOutToUser();

        public string LocalFileState => ProjectServerUtil.GetLocalFileStateName(ProjectFile.LocalFileState);

        /// <summary>
        /// Server columns are shown only when the file's project is published.
        /// </summary>
        public bool IsServerColumnVisible => ProjectFile.Project.IsPublished;

        public string StatusIconToolTip => GetToolTip();

        public IProjectFile ProjectFile { get; }

        public IProjectPackageFileData PackageFileData { get; }

        /// <summary>
        /// Status and progress apply only to target files, so source and non-translatable files
        /// hide both.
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

        public string SelectedCellString { get; set; }

        public string TaskName
        {
            get
            {
                var translatableFile = ProjectFile as ITranslatableFile;
                // Shows n/a when the file is not translatable or has no task file assigned by the
                // current user; otherwise the name of that task.
                return translatableFile?.LastTaskFileAssignedByMe == null ? "n/a" : (translatableFile.LastTaskFileAssignedByMe).Task.Name;
            }
        }

        /// <summary>
        /// No icon when GetTaskFileStatus returns null; the status is worked out twice on each
        /// read.
        /// </summary>
        public DrawingImage TaskStatusIcon => GetTaskFileStatus() == null ? null : ProjectUtil.GetIcon(GetTaskFileStatus());

        public string Usage => GetFileRole(ProjectFile.FileRole);

        /// <summary>
        /// Returns whatever was put in SelectedCellString, which is null until something assigns
        /// it.
        /// </summary>
        public override string ToString()
        {
            return SelectedCellString;
        }

        private LanguageItem GetLanguageItem()
        {
            // Builds a new flag and language item on each read of Language.
            var selectableFlag = new SelectableFlag(ProjectFile.Language);
            return new LanguageItem(selectableFlag);
        }

        private void DetermineMergedFileInfo()
        {
            // Only merged files get children; for any other file ChildFiles stays empty.
            var mergedTranslatableFile = ProjectFile as IMergedTranslatableFile;
            IsMergedFile = mergedTranslatableFile != null;
            if(IsMergedFile)
            {
                // Each child row gets fresh package data for its own file, and its constructor
                // runs these same steps, so a nested merged file would get its own children.
                var childFiles = mergedTranslatableFile.ChildFiles.Select(f =>
                {
                    return new CreatePackageFileItem(
                        f,
                        new ProjectPackageFileData(f));
                });
                // Select is lazy, so each child row is constructed as this loop reaches it, once
                // per child; the flag is set before the row is added.
                foreach(var converter in childFiles)
                {
                    converter._isChildFile = true;
                    ChildFiles.Add(converter);
                }
            }
        }

        private string GetConfirmationLevelString(CombinedConfirmationLevel? confirmationLevel)
        {
            // The map is rebuilt on each call; a null level, or one missing from the map, falls
            // back to the literal Unknown.
            var confirmationLevelAliases =
                new System.Collections.Generic.Dictionary<CombinedConfirmationLevel, string>
                {
                    {CombinedConfirmationLevel.Unspecified, Garletor.TranslationStudio.Common.StringResources.ConfirmationStatus_Unspecified},
                    {CombinedConfirmationLevel.InTranslation, Garletor.TranslationStudio.Common.StringResources.ConfirmationStatus_InTranslation},
                    {CombinedConfirmationLevel.Translated, Garletor.TranslationStudio.Common.StringResources.ConfirmationStatus_Translated},
                    {CombinedConfirmationLevel.InReview, Garletor.TranslationStudio.Common.StringResources.ConfirmationStatus_InReview},
                    {CombinedConfirmationLevel.RejectedTranslation, Garletor.TranslationStudio.Common.StringResources.ConfirmationStatus_RejectedTranslation},
                    {CombinedConfirmationLevel.ApprovedTranslation, Garletor.TranslationStudio.Common.StringResources.ConfirmationStatus_ApprovedTranslation},
                    {CombinedConfirmationLevel.InSignOff, Garletor.TranslationStudio.Common.StringResources.ConfirmationStatus_InSignOff},
                    {CombinedConfirmationLevel.RejectedSignOff, Garletor.TranslationStudio.Common.StringResources.ConfirmationStatus_RejectedSignOff},
                    {CombinedConfirmationLevel.ApprovedSignOff, Garletor.TranslationStudio.Common.StringResources.ConfirmationStatus_ApprovedSignOff}
                };

            return confirmationLevel != null && confirmationLevelAliases.TryGetValue(confirmationLevel.Value, out var status)
                ? status
                : "Unknown";
        }

        private string GetCheckedOutToUser()
        {
            // Online check-outs show a fixed label instead of a user name.
            return ProjectFile.IsCheckedOutOnline
                ? StringResources.CreateProjectPackageWizard_FilesList_CheckedOut_OnlineUser
                : Garletor.TranslationStudio.Common.UserHelper.GetDisplayName(ProjectFile.CheckedOutTo);
        }

        /// <summary>
        /// Checks run in priority order, so a canceled file gets the canceled text even if it is
        /// also new or checked out.
        /// </summary>
        private string GetToolTip()
        {
            if(ProjectFile.IsCanceled)
            {
                return string.Format(StringResources.CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_Canceled, FileName);
            }

            if(ProjectFile.LocalFileState == Garletor.ProjectApi.LocalFileState.New)
            {
                return string.Format(StringResources.CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_Added, FileName);
            }

            // Checked out to the current user: the text also tells whether the local copy was
            // modified.
            if(ProjectFile.CheckedOutToMe)
            {
                return ProjectFile.LocalFileState == Garletor.ProjectApi.LocalFileState.Modified
                    ? string.Format(StringResources.CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_CheckedOutAndModified, FileName)
                    : string.Format(StringResources.CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_CheckedOut, FileName);
            }

            // Reached only when the file is not checked out to the current user, so the holder's
            // display name from CheckedOutTo goes into the text.
            if(ProjectFile.CheckedOut)
            {
                return string.Format(StringResources.CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_CheckedOutToOther, FileName, CheckedOutTo);
            }

            // Files in none of these states show just their current name.
            return FileName;
        }

        /// <summary>
        /// Returns the key that ProjectServerIcons.GetIcon looks up, or None when nobody has the
        /// file checked out.
        /// </summary>
        private string GetServerFileStatus()
        {
            if(ProjectFile.IsCanceled)
            {
                return "Canceled";
            }

            if(ProjectFile.LocalFileState == Garletor.ProjectApi.LocalFileState.New)
            {
                return "NewlyAdded";
            }

            // Here a check-out by another user is tested before one by the current user, the
            // reverse of the order in GetToolTip.
            if(ProjectFile.CheckedOutToAnotherUser)
            {
                return "Locked";
            }

            return ProjectFile.CheckedOutToMe
                ? ProjectFile.LocalFileState == Garletor.ProjectApi.LocalFileState.Modified ? "CheckedOutAndModified" : "CheckedOut"
                : "None";
        }

        /// <summary>
        /// Known roles map to localized labels; any other value shows its enum name.
        /// </summary>
        private static string GetFileRole(FileRole fileRole)
        {
            switch(fileRole)
            {
                case FileRole.Translatable:
                    return StringResources.CreateProjectPackageWizard_FilesList_FileUsage_Translatable;
                case FileRole.Localizable:
                    return StringResources.CreateProjectPackageWizard_FilesList_FileUsage_Localizable;
                case FileRole.Reference:
                    return StringResources.CreateProjectPackageWizard_FilesList_FileUsage_Refrence;
                default:
                    return fileRole.ToString();
            }
        }

        /// <summary>
        /// Returns keys for ProjectUtil.GetIcon, or null when the current user has assigned no task
        /// for this file.
        /// </summary>
        private string GetTaskFileStatus()
        {
            var translatableFile = ProjectFile as ITranslatableFile;
            if(translatableFile?.LastTaskFileAssignedByMe == null)
            {
                return null;
            }

            // A complete task file counts as completed whatever the task's own status.
            if((translatableFile.LastTaskFileAssignedByMe).IsComplete)
            {
                return "TaskCompleted";
            }

            if(translatableFile.LastTaskFileAssignedByMe.Task is IManualTask manualTask)
            {
                // A task not started yet is one created or assigned and not taken up since.
                return manualTask.Status != TaskStatus.Created && manualTask.Status != TaskStatus.Assigned ? "TaskStarted" : "TaskAssigned";
            }

            // Tasks that are not manual tasks count as started.
            return "TaskStarted";
        }
    }
}
