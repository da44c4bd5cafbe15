using System;
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Events
{
    /// <summary>
    /// Event used when you want to tell the system that the selected project files should change (programmatically).
    /// </summary>
    public class FileListSelectFilesEvent
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="files">Project files identifiers to be selected.</param>
        public FileListSelectFilesEvent(IEnumerable<Guid> files)
        {
            // The sequence is stored unevaluated, so a lazy query runs again each time Files is
            // enumerated.
            Files = files;
        }

        /// <summary>
        /// Project files identifiers to be selected.
        /// </summary>
        public IEnumerable<Guid> Files { get; }
    }
}
