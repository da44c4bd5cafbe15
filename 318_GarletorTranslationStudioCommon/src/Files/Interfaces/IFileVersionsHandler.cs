/*
 * Decides which version of translatable files to use, optionally for a given workflow stage, and
 * whether a server copy must be downloaded.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.Interfaces
{
    public interface IFileVersionsHandler
    {
        bool Handle(ITranslatableFile file);
        bool DetermineFilesVersionsToBeUsed(ITranslatableFile[] files, WorkflowStage? workflowStage = null);
        bool NeedToDownloadServerVersion(ITranslatableFile file, WorkflowStage workflowStage);
    }
}
