namespace Garletor.ProjectApi
{
    /// <summary>
    /// Where a cloud project stands in moving its files to the folder structure of the cloud.
    /// </summary>
    public enum FolderStructureMigrationStatus
    {
        NONE,
        NOT_AVAILABLE,
        PENDING,
        MigrationNeeded = PENDING,
        MigrationRequired = PENDING,
        Migrated
    }
}
