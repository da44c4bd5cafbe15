using System.Collections.Generic;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand
{
    /// <summary>
    /// The project and files last selected in the manager.
    /// </summary>
    public interface IBatchTaskCommandEventHandlerAggregator
    {
        IList<IProjectFile> SelectedFiles { get; }

        IProject SelectedProject { get; }
    }
}
