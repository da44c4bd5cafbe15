/*
 * Holds a project folder path and a sequence of file paths. Both are set once in the constructor
 * and are read-only afterwards. The sequence is stored as passed, not copied.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.Events
{
    internal class DeleteTemporaryFilesAndFoldersEvent
    {
        public DeleteTemporaryFilesAndFoldersEvent(string projectFolderPath, IEnumerable<string> filePaths)
        {
            ProjectFolderPath = projectFolderPath;
            FilePaths = filePaths;
        }

        public string ProjectFolderPath { get; }

        public IEnumerable<string> FilePaths { get; }
    }
}
