/*
 * Lists the states a local copy of a project file can be in; members count up from zero, and some
 * names are aliases that share an earlier member's value.
 */
namespace Garletor.ProjectApi
{
    /// <summary>
    /// How the copy of a project file on this machine stands against the project and its server.
    /// </summary>
    public enum LocalFileState
    {
        None,
        Exists,
        UpToDate,
        New,
        Added,
        AddedLocally,
        /// <summary>
        /// LocalAdded and LocallyAdded share value 5 with AddedLocally, so comparisons can't tell
        /// them apart and Enum.ToString may return any of the three names.
        /// </summary>
        LocalAdded = AddedLocally,
        LocallyAdded = AddedLocally,
        /// <summary>
        /// Gets 6, one past AddedLocally, so inserting a member above shifts every later value.
        /// </summary>
        Modified,
        ModifiedLocally = Modified,
        LocalModified = Modified,
        ModifiedAndSavedLocally,
        ModifiedCheckedInNotAutoUploaded,
        Missing,
        MissingOnDisk = Missing,
        LocalMissing = Missing,
        Nonexistent,
        NotInProject,
        NotLocal,
        Removed,
        Corrupted,
        Locked,
        Readonly,
        ReadWrite,
        ReadOnlySyncedLocal,
        Synced,
        Downloaded,
        OutOfDate,
        OutOfDateLocally,
        CheckedOut,
        CheckOutRequired,
        CheckedOutOnDiskAndOnServerAndOutOfDateLocally,
        CheckedInChildFile,
        EnqueuedForCheckOut,
        EnqueuedForUpdate,
        SourceUpdateAvailable,
        TargetUpdateAvailable,
        ConversionNotAllowed,
        LocallyUpgradedSDLXLIFF,
        LocallyUpgradedSDLXLIFFFromBilingualOriginal
    }
}
