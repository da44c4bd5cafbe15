/*
 * Asynchronously retrieves details for a task id through the supplied service client, logging
 * through the given logger.
 */
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ILanguageCloudTaskHelper
    {
        Task<TaskDetailsResponse> RetrieveTaskDetailsAsync(string taskId, IStudioBFFService studioBFFService, ILogger logger);
    }
}
