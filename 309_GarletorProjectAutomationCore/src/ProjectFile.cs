using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// A file of a project, in one language: the source file or one of its target files.
    /// </summary>
    public class ProjectFile
    {
        /// <summary>
        /// The id of the file.
        /// </summary>
        public Guid Id { get; internal set; }

        /// <summary>
        /// The name of the file, without its folder.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// The folder of the file in the project, relative to the language folder; empty at the top.
        /// </summary>
        public string Folder { get; internal set; }

        /// <summary>
        /// The file on this machine.
        /// </summary>
        public string LocalFilePath { get; internal set; }

        /// <summary>
        /// The language of the file.
        /// </summary>
        public Language Language { get; internal set; }

        /// <summary>
        /// What the file is for in the project.
        /// </summary>
        public FileRole Role { get; internal set; }

        /// <summary>
        /// The id of the file type that reads the file.
        /// </summary>
        public string FileTypeId { get; internal set; }

        /// <summary>
        /// The state of the file on this machine.
        /// </summary>
        public LocalFileState LocalFileState { get; internal set; }

        /// <summary>
        /// The id of the source language file of a target file; empty for a source file.
        /// </summary>
        public Guid SourceFileId { get; internal set; }
    }
}
