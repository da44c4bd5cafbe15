using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Provides access to local instances of Studio Projects.
    /// </summary>
    /// <seealso cref="ProjectApi.IProjectServer" />
    public interface ILocalProjectServer : IProjectServer
    {
        /// <summary>
        /// Create a new Package Project from scratch
        /// </summary>
        /// <param name="name">The name for the project.</param>
        /// <param name="packageType">Type of the package.</param>
        /// <param name="sourceLanguage">The source language for the project to be created.</param>
        /// <param name="localDataFolder">The local data folder.</param>
        /// <param name="originalProjectGuid"></param>
        /// <returns>The instance of <see cref="IPackageProject"/>.</returns>
        IPackageProject CreatePackageProject(string name, PackageType packageType, Language sourceLanguage, string localDataFolder, Guid originalProjectGuid);

        /// <summary>
        /// Overload of the package project factory above that also takes the creation time and
        /// creator, so callers can set them instead of leaving them to the implementation. The
        /// other parameters mean the same as in the shorter overload. A DateTime carries a Kind
        /// (Utc, Local or Unspecified), and nothing here says which is expected, so pass values of
        /// one consistent Kind. projectCreatedBy is an IUser, for example one from GetUserById or
        /// CurrentUser.
        /// </summary>
        IPackageProject CreatePackageProject(string name, PackageType packageType, Language sourceLanguage, string localDataFolder, Guid originalProjectGuid, DateTime projectCreatedAt, IUser projectCreatedBy);

        /// <summary>
        /// Open an existing Package Project, using the path and filename. This overload assumes you have an existing license and no override is required.
        /// </summary>
        /// <param name="packageFilePath">The Filename and path of Package Project to be opened.</param>
        /// <returns>The instance of <see cref="IPackageProject"/>.</returns>
        IPackageProject OpenPackageProject(string packageFilePath);

        /// <summary>
        /// Open an existing Package Project, using the path and filename. You just alert us if you need a License Override to get the project working.
        /// </summary>
        /// <param name="packageFilePath">The Filename and path of Package Project to be opened.</param>
        /// <param name="licenseOverrideRequired">This value is set to "true" if the opened Package contains an additional TM not included in the existing license pool.</param>
        /// <returns>The instance of <see cref="IPackageProject"/>.</returns>
        IPackageProject OpenPackageProject(string packageFilePath, bool licenseOverrideRequired);

        /// <summary>
        /// Clear out a subset of the contents of the local temporary directory
        /// </summary>
        void ClearLocalTemporaryFiles();
    }
}
