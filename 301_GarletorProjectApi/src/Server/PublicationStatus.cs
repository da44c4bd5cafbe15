/*
 * The states a publication or unpublication passes through; members without a value are numbered
 * in order, and several names are aliases of one value.
 */
namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// The state of publishing a project to, or removing it from, a project server.
    /// </summary>
    public enum PublicationStatus
    {
        NotStarted,
        New,
        Scheduled,
        InProgress,
        Uploading,
        Uploaded,
        PackageUploaded,
        ScanningProject,
        AddingMetadata,
        Publishing,
        WaitingForSourceSave,
        WaitingForSynchronization,
        ExportingToWorldServerProject,
        Published,
        Succeeded,
        Successful = Succeeded,
        Completed = Succeeded,
        /// <summary>
        /// Numbering resumes after the aliases: Succeeded is 14, so OutOfDate is 15; inserting a
        /// member above shifts later values.
        /// </summary>
        OutOfDate,
        Unpublishing,
        Unpublished,
        Archived,
        Deleted,
        Canceling,
        Canceled,
        Cancelled = Canceled,
        RolledBack,
        Failed,
        /// <summary>
        /// Error, PublicationError and FailPublication all equal Failed (23).
        /// </summary>
        Error = Failed,
        PublicationError = Failed,
        FailPublication = Failed,
        UnpublicationError,
        AddMetadataError,
        FailUnpublication
    }
}
