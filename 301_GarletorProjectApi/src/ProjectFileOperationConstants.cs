namespace Garletor.ProjectApi
{
    /// <summary>
    /// Each constant's value is identical to its own name, so renaming a constant without keeping
    /// the string would break callers that compare the stored text.
    /// </summary>
    public class ProjectFileOperationConstants
    {
        /// <summary>
        /// Specific operation for the <see cref="ProjectFileOperation"/> class used in the <see cref="IProjectFileVersioned.DownloadVersion"/>
        /// method for the <see cref="ProjectFileOperation.Operation"/> property.
        /// </summary>
        public const string DownloadSpecificServerVersionOperation = "DownloadSpecificServerVersionOperation";

        /// <summary>
        /// Specific operation for the <see cref="ProjectFileOperation"/> class used in the <see cref="IProjectFileVersioned.DownloadVersion"/>
        /// method for the <see cref="ProjectFileOperation.Operation"/> property.
        /// </summary>
        public const string DownloadLatestServerVersionOperation = "DownloadLatestServerVersionOperation";

        /// <summary>
        /// Specific operation for the <see cref="ProjectFileOperation"/> class used in the <see cref="IProjectFileVersioned.CreateLanguageFileInfoForCheckin"/>
        /// method for the <see cref="ProjectFileOperation.Operation"/> property.
        /// </summary>
        public const string ForceKeepLocalChangesOperation = "ForceKeepLocalChangesOperation";

        /// <summary>
        /// Specific operation for the <see cref="ProjectFileOperation"/> class used in the <see cref="IProjectFileVersioned.CreateLanguageFileInfoForCheckin"/>
        /// method for the <see cref="ProjectFileOperation.Operation"/> property.
        /// </summary>
        public const string CreateLanguageFileInfoForCheckinOperation = "CreateLanguageFileInfoForCheckinOperation";

        /// <summary>
        /// Specific operation for the <see cref="ProjectFileOperation"/> class used in the <see cref="IProjectFileVersioned.CreateLanguageFileInfoForCheckin"/>
        /// method for the <see cref="ProjectFileOperation.Operation"/> property.
        /// </summary>
        public const string RevertToSDLXLIFFServerProjectOperation = "RevertToSDLXLIFFServerProjectOperation";
        /// <summary>
        /// An explicit public constructor is kept although every member is const, so the type can
        /// still be instantiated.
        /// </summary>
        public ProjectFileOperationConstants()
        {
        }

    }
}
