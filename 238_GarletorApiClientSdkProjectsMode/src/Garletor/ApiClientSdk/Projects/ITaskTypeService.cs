using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Projects.Models.TaskTypes;

namespace Garletor.ApiClientSdk.Projects;

/// <summary>
/// Interface for the task type service.
/// </summary>
public interface ITaskTypeService
{
    /// <summary>
    /// The overload below also defaults its token, so a call with only the parameters matches both
    /// overloads. Overload resolution picks this one, since it needs no default filled in.
    /// </summary>
    Task<TaskTypeResponseList> GetTaskTypesAsync(TaskTypeQueryParameters parameters);

    /// <param name="cancellationToken">A cancellation token.</param>
    Task<TaskTypeResponseList> GetTaskTypesAsync(TaskTypeQueryParameters parameters, CancellationToken cancellationToken = default);
}
