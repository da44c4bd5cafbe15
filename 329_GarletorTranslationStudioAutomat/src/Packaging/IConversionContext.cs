using System;

using Garletor.Core.Globalization;
using Garletor.ProjectAutomation.Core;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Packaging
{
    /// <summary>
    /// Represents the contextual information of a project package.
    /// </summary>
    public interface IConversionContext
    {
        /// <summary>
        /// Checks if the project package already exists, given a project descriptor.
        /// </summary>
        /// <param name="guid">The package's (origin) project's descriptor.</param>
        /// <returns>The corresponding project, or null if it doesn't exist.</returns>
        IProject CheckForExistingProject(Guid guid);

        /// <summary>
        /// Creates a portable project package.
        /// </summary>
        /// <param name="projectName">The package's origin project's name.</param>
        /// <param name="sourceLanguage">The source language.</param>
        /// <param name="createdAt">The creation date.</param>
        /// <param name="createdBy">The name of the user who created it.</param>
        /// <param name="originalProjectGuid">The package's origin project's descriptor.</param>
        /// <returns>The package.</returns>
        IPackage CreatePackage(string projectName, Language sourceLanguage,
            DateTime createdAt, string createdBy, Guid originalProjectGuid);

        /// <summary>
        /// Opens a project package.
        /// </summary>
        /// <param name="packageFilePath">The package's location on disk.</param>
        /// <returns>The package.</returns>
        IPackage OpenPackage(string packageFilePath);
    }
}
