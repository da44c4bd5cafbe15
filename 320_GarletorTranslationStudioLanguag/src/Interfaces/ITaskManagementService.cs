/*
 * Queries a task by id through the supplied service client, either for its full details or for
 * whether it is assigned to the current user.
 */
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ITaskManagementService
    {
        Task<TaskDetailsResponse> GetTaskDetails(string taskId, IStudioBFFService studioBFFService);

        Task<bool> IsTaskAssignedToCurrentUser(string taskId, IStudioBFFService studioBFFService);
    }
}
