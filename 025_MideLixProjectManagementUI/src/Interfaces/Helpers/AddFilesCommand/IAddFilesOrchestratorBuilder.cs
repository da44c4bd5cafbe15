/*
 * Contract for obtaining an AddFilesOrchestrator, given the DispatcherService it should work with.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.AddFilesControl;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    public interface IAddFilesOrchestratorBuilder
    {
        AddFilesOrchestrator GetAddFilesOrchestrator(DispatcherService dispatcherService);
    }
}
