/*
 * Turns a publication operation or a server file's local state into the text shown for it, reading
 * all texts from StringResources. GetPublicationStatusDescription folds the many publication
 * statuses into a few phases. Only the scheduling, scheduled and publishing phases go through
 * WithProgress, which adds the percentage once there is some. GetLocalFileStateName folds the
 * local file states into six names. Both methods share no state, and any value they don't list
 * falls back to a default text.
 */
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.Common
{
    /// <summary>
    /// The texts the views and jobs show for a project's publication on a project server and for the state of a
    /// server project's file on this machine.
    /// </summary>
    public static class ProjectServerUtil
    {
        /// <summary>
        /// What became of the publication, with how far it came while the server schedules and publishes it.
        /// </summary>
        public static string GetPublicationStatusDescription(IPublishProjectOperation publishProjectOperation)
        {
            // A null operation means the project has not been published, so it gets the same text
            // as an unlisted status.
            if (publishProjectOperation == null)
            {
                return StringResources.PublicationStatus_NotPublished;
            }
            // Read once before the switch, so each of the three progress phases formats the same
            // value.
            int percentComplete = publishProjectOperation.PercentComplete;
            switch (publishProjectOperation.Status)
            {
                // These statuses come before the server has scheduled the publication, the upload
                // of the project included, so they all show as scheduling.
                case PublicationStatus.NotStarted:
                case PublicationStatus.New:
                case PublicationStatus.Uploading:
                case PublicationStatus.Uploaded:
                    return WithProgress(StringResources.PublicationStatus_Scheduling, StringResources.PublicationStatus_Scheduling_WithProgress, percentComplete);
                // A package that has finished uploading already counts as scheduled, not as
                // scheduling.
                case PublicationStatus.Scheduled:
                case PublicationStatus.PackageUploaded:
                    return WithProgress(StringResources.PublicationStatus_Scheduled, StringResources.PublicationStatus_Scheduled_WithProgress, percentComplete);
                // Each stage of the server's own processing reads as publishing, with its
                // percentage.
                case PublicationStatus.InProgress:
                case PublicationStatus.ScanningProject:
                case PublicationStatus.AddingMetadata:
                case PublicationStatus.Publishing:
                case PublicationStatus.WaitingForSourceSave:
                case PublicationStatus.WaitingForSynchronization:
                case PublicationStatus.ExportingToWorldServerProject:
                    return WithProgress(StringResources.PublicationStatus_Publishing, StringResources.PublicationStatus_Publishing_WithProgress, percentComplete);
                case PublicationStatus.Published:
                case PublicationStatus.Succeeded:
                    return StringResources.PublicationStatus_Published;
                // Unpublishing shares the cancelling text rather than having its own.
                case PublicationStatus.Canceling:
                case PublicationStatus.Unpublishing:
                    return StringResources.PublicationStatus_Cancelling;
                case PublicationStatus.Canceled:
                    return StringResources.PublicationStatus_Cancelled;
                case PublicationStatus.Archived:
                    return StringResources.PublicationStatus_Archived;
                case PublicationStatus.Deleted:
                    return StringResources.PublicationStatus_Deleted;
                // Errors in unpublishing and in adding metadata show the same failed text as a
                // failed publication.
                case PublicationStatus.Failed:
                case PublicationStatus.UnpublicationError:
                case PublicationStatus.AddMetadataError:
                case PublicationStatus.FailUnpublication:
                    return StringResources.PublicationStatus_Failed;
                // Any status not listed above reads as not published, the same as a null
                // operation.
                default:
                    return StringResources.PublicationStatus_NotPublished;
            }
        }

        /// <summary>
        /// The name of a file's state on this machine, as the file lists show it.
        /// </summary>
        public static string GetLocalFileStateName(LocalFileState localFileState)
        {
            switch (localFileState)
            {
                case LocalFileState.UpToDate:
                case LocalFileState.Synced:
                case LocalFileState.Downloaded:
                    return StringResources.LocalFileState_UpToDate;
                case LocalFileState.New:
                case LocalFileState.Added:
                case LocalFileState.AddedLocally:
                    return StringResources.LocalFileState_New;
                case LocalFileState.Modified:
                case LocalFileState.ModifiedAndSavedLocally:
                case LocalFileState.ModifiedCheckedInNotAutoUploaded:
                    return StringResources.LocalFileState_Modified;
                case LocalFileState.Missing:
                case LocalFileState.Nonexistent:
                    return StringResources.LocalFileState_Missing;
                case LocalFileState.OutOfDate:
                case LocalFileState.OutOfDateLocally:
                    return StringResources.LocalFileState_OutOfDate;
                // Only this state is named a conflict.
                case LocalFileState.CheckedOutOnDiskAndOnServerAndOutOfDateLocally:
                    return StringResources.LocalFileState_Conflict;
                // Any state not listed above gets the none text.
                default:
                    return StringResources.LocalFileState_None;
            }
        }

        /// <summary>
        /// For example, 40 is passed to string.Format with textWithProgress, while 0 or a negative
        /// value returns the plain text, so a phase with no progress yet shows no number.
        /// </summary>
        private static string WithProgress(string text, string textWithProgress, int percentComplete)
        {
            return percentComplete > 0 ? string.Format(textWithProgress, percentComplete) : text;
        }
    }
}
