using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Common.Files.Aligning;

namespace Garletor.TranslationStudio.Common.Files.Interfaces
{
    /// <summary>
    /// Interface for handling files.
    /// </summary>
    public interface IFileListItem
    {
        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        string ActualName { get; }

        /// <summary>
        /// Alignment file.
        /// </summary>
        AlignmentFile AlignmentFile { get; set; }

        /// <summary>
        /// Analysis statistics.
        /// </summary>
        IAnalysisStatistics AnalysisStatistics { get; }

        /// <summary>
        /// Approved for sign-off words.
        /// </summary>
        int ApprovedSignOffWords { get; }

        /// <summary>
        /// Approved for translation words.
        /// </summary>
        int ApprovedTranslationWords { get; }

        /// <summary>
        /// Checked out.
        /// </summary>
        bool CheckedOut { get; }

        /// <summary>
        /// Checked out at.
        /// </summary>
        DateTime? CheckedOutAt { get; }

        /// <summary>
        /// Checked out to.
        /// </summary>
        string CheckedOutTo { get; }

        /// <summary>
        /// Checked out to another user.
        /// </summary>
        bool CheckedOutToAnotherUser { get; }

        /// <summary>
        /// Checked out to me.
        /// </summary>
        bool CheckedOutToMe { get; }

        /// <summary>
        /// Check-out status.
        /// </summary>
        CheckOutStatus CheckOutStatus { get; }

        /// <summary>
        /// Child files.
        /// </summary>
        ITranslatableFile[] ChildFiles { get; }

        /// <summary>
        /// Confirmation status.
        /// </summary>
        IConfirmationStatistics ConfirmationStatistics { get; }

        /// <summary>
        /// Current phase.
        /// </summary>
        string CurrentPhase { get; }

        /// <summary>
        /// Current cloud task.
        /// </summary>
        IScheduledTask CurrentCloudTask { get; }

        /// <summary>
        /// Current task file.
        /// </summary>
        ITaskFile CurrentCloudTaskFile { get; }

        /// <summary>
        /// Draft status words.
        /// </summary>
        int DraftWords { get; }

        /// <summary>
        /// Exact status words.
        /// </summary>
        int ExactWords { get; }

        /// <summary>
        /// File type definition ID.
        /// </summary>
        string FileTypeDefinitionId { get; }

        /// <summary>
        /// File type name.
        /// </summary>
        string FileTypeName { get; }

        /// <summary>
        /// File definition.
        /// </summary>
        IFileTypeDefinition FilterDefinition { get; set; }

        /// <summary>
        /// Finalisation due date.
        /// </summary>
        DateTime? FinalisationPhaseDueDate { get; }

        /// <summary>
        /// Names of finalisation users.
        /// </summary>
        string FinalisationPhaseUsers { get; }

        /// <summary>
        /// Fuzzy status words.
        /// </summary>
        int FuzzyWords { get; }

        /// <summary>
        /// Unique identifier for the object.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// In-context exact status words.
        /// </summary>        
        int InContextExactWords { get; }

        /// <summary>
        /// Target language.
        /// </summary>
        Language Language { get; }

        /// <summary>
        /// LC Task is assigned to.
        /// </summary>
        string LanguageCloudTaskAssignedTo { get; }

        /// <summary>
        /// Language Cloud Task comment.
        /// </summary>
        string LanguageCloudTaskComment { get; }

        /// <summary>
        /// Language Cloud Task due date.
        /// </summary>
        DateTime LanguageCloudTaskDueDate { get; }

        /// <summary>
        /// Language Cloud Task name.
        /// </summary>
        string LanguageCloudTaskName { get; }

        /// <summary>
        /// Language file.
        /// </summary>
        ILanguageFile LanguageFile { get; }

        /// <summary>
        /// Language pair.
        /// </summary>
        LanguagePair LanguagePair { get; }

        /// <summary>
        /// Last task file assigned by me.
        /// </summary>
        ITaskFile LastTaskFileAssignedByMe { get; }

        /// <summary>
        /// Last task file assigned to me.
        /// </summary>
        ITaskFile LastTaskFileAssignedToMe { get; }

        /// <summary>
        /// Local file state.
        /// </summary>
        LocalFileState LocalFileState { get; }

        /// <summary>
        /// The localizable file.
        /// </summary>
        ILocalizableFile LocalizableFile { get; }

        /// <summary>
        /// Locked status words.
        /// </summary>
        int LockedWords { get; }

        /// <summary>
        /// Merged file.
        /// </summary>
        IMergedTranslatableFile MergedTranslatableFile { get; }
        
        /// <summary>
        /// File name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// New status words.
        /// </summary>
        int NewWords { get; }

        /// <summary>
        /// File path.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Percent completed by segments.
        /// </summary>
        int PercentCompleteBySegments { get; }

        /// <summary>
        /// Perfect status words.
        /// </summary>
        int PerfectWords { get; }

        /// <summary>
        /// Preparation due date.
        /// </summary>
        DateTime? PreparationPhaseDueDate { get; }

        /// <summary>
        /// Names of preparation users.
        /// </summary>
        string PreparationPhaseUsers { get; }

        /// <summary>
        /// Previous bilingual file.
        /// </summary>
        IBilingualReferenceFile PreviousBilingualFile { get; }

        /// <summary>
        /// Previous bilingual file reviewed.
        /// </summary>
        object PreviousBilingualFileReviewed { get; set; }

        /// <summary>
        /// Project file.
        /// </summary>
        IProjectFile ProjectFile { get; set; }

        /// <summary>
        /// Received task.
        /// </summary>
        IManualTask ReceivedTask { get; }

        /// <summary>
        /// Received task completed.
        /// </summary>
        string ReceivedTaskCompleted { get; }

        /// <summary>
        /// Received task due date.
        /// </summary>
        DateTime ReceivedTaskDueDate { get; }

        /// <summary>
        /// Recieved task from.
        /// </summary>
        string ReceivedTaskFrom { get; }

        /// <summary>
        /// Received task name.
        /// </summary>
        string ReceivedTaskName { get; }

        /// <summary>
        /// Rejected sign-off words.
        /// </summary>
        int RejectedSignOffWords { get; }

        /// <summary>
        /// Rejected translation words.
        /// </summary>
        int RejectedTranslationWords { get; }

        /// <summary>
        /// Repetition words.
        /// </summary>
        int RepetitionsWords { get; }

        /// <summary>
        /// Review due date.
        /// </summary>
        DateTime? ReviewPhaseDueDate { get; }

        /// <summary>
        /// Review users.
        /// </summary>
        string ReviewPhaseUsers { get; }

        /// <summary>
        /// File role.
        /// </summary>
        FileRole Role { get; set; }

        /// <summary>
        /// Sent task.
        /// </summary>
        IManualTask SentTask { get; }

        /// <summary>
        /// Sent task completed.
        /// </summary>
        string SentTaskCompleted { get; }

        /// <summary>
        /// Sent task due date.
        /// </summary>
        DateTime SentTaskDueDate { get; }

        /// <summary>
        /// Sent task template name.
        /// </summary>
        string SentTaskTemplateName { get; }

        /// <summary>
        /// Sent task sent to.
        /// </summary>
        string SentTaskTo { get; }

        /// <summary>
        /// Size of the file.
        /// </summary>
        long Size { get; }

        /// <summary>
        /// Source file name.
        /// </summary>
        string SourceFilename { get; }

        /// <summary>
        /// Source file path.
        /// </summary>
        string SourceFilePath { get; }

        /// <summary>
        /// Target file name.
        /// </summary>
        string TargetFilename { get; }

        /// <summary>
        /// Target file path.
        /// </summary>
        string TargetFilePath { get; }

        /// <summary>
        /// Task.
        /// </summary>
        IScheduledTask Task { get; }

        /// <summary>
        /// Task assigned by.
        /// </summary>
        string TaskAssignedBy { get; }

        /// <summary>
        /// Task assigned to.
        /// </summary>
        string TaskAssignedTo { get; }

        /// <summary>
        /// Task comment.
        /// </summary>
        string TaskComment { get; }

        /// <summary>
        /// Task completion date.
        /// </summary>
        DateTime TaskCompletedAt { get; }

        /// <summary>
        /// Task creation date.
        /// </summary>
        DateTime TaskCreatedAt { get; }

        /// <summary>
        /// Task created by.
        /// </summary>
        string TaskCreatedBy { get; }

        /// <summary>
        /// Task file.
        /// </summary>
        ITaskFile TaskFile { get; set; }

        /// <summary>
        /// Indicates if the task file has failed.
        /// </summary>
        bool TaskFileFailed { get; }

        /// <summary>
        /// Whether the task file has been completed or not.
        /// </summary>
        bool TaskFileIsCompleted { get; }

        /// <summary>
        /// Task file purpose.
        /// </summary>
        FilePurpose TaskFilePurpose { get; }

        /// <summary>
        /// Task name.
        /// </summary>
        string TaskName { get; }

        /// <summary>
        /// Task start date.
        /// </summary>
        DateTime TaskStartedAt { get; }

        /// <summary>
        /// Translatable file object.
        /// </summary>
        ITranslatableFile TranslatableFile { get; }

        /// <summary>
        /// Translated words.
        /// </summary>
        int TranslatedWords { get; }

        /// <summary>
        /// Translation due date.
        /// </summary>
        DateTime? TranslationPhaseDueDate { get; }

        /// <summary>
        /// Names of translation users.
        /// </summary>
        string TranslationPhaseUsers { get; }

        /// <summary>
        /// File type.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// Source words which have not been specified.
        /// </summary>
        int UnspecifiedWords { get; }

        /// <summary>
        /// Version number.
        /// </summary>
        int VersionNumber { get; }

        /// <summary>
        /// Source word count.
        /// </summary>
        int WordCount { get; }

        /// <summary>
        /// Completion measured by words instead of segments, so it can differ from
        /// PercentCompleteBySegments for the same file when segment lengths vary.
        /// </summary>
        int PercentCompleteByWords { get; }
    }
}
