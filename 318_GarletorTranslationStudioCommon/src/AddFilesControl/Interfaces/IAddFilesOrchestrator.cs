/*
 * Offers two ways to add files from a collection of paths into a parent folder, a full add
 * operation and a quick add; both return a bool.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Interfaces
{
    public interface IAddFilesOrchestrator
    {
        bool ExecuteAddFilesOperation(Files.Folder parentFolder, ICollection<string> paths, Files.ProjectFileData fileData);

        bool ExecuteQuickAddFiles(Files.Folder parentFolder, ICollection<string> paths, Files.ProjectFileData fileData);
    }
}
