using System;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// The file types of a project: the file type configuration it reads its files with.
    /// </summary>
    public class ProjectFileTypeConfiguration
    {
        /// <summary>
        /// The id of the file type configuration.
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// The file types of the configuration, in the order they are tried.
        /// </summary>
        public string[] FileTypeIds { get; internal set; }
    }
}
