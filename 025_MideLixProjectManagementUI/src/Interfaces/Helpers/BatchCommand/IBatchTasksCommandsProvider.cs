using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand
{
    /// <summary>
    /// The batch task commands of a project's files menu: one for each task the project's files allow, then the
    /// custom task sequence.
    /// </summary>
    public interface IBatchTasksCommandsProvider
    {
        List<IManagerFileCommand> GetBatchTaskCommands(IProject project);
    }
}
