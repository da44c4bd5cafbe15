using System;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Interfaces;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand
{
    /// <summary>
    /// What a batch task command needs: its task template (none: a custom task sequence), the wizard's data
    /// provider and factory, the editor and the program's window.
    /// </summary>
    public interface IBatchTaskCommandDependenciesProvider : IDisposable
    {
        IEditorService EditorService { get; }

        ITaskTemplate TaskTemplate { get; }

        IStudioWindow StudioWindow { get; }

        IBatchTaskCommandHelper BatchTaskCommandHelper { get; }

        IBatchProcessingWizardDataProvider CommandDataProvider { get; }

        IBatchProcessingWizardFactory BatchProcessingWizardFactory { get; }
    }
}
