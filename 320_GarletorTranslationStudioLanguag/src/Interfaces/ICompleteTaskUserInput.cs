/*
 * Collects completion input for a task through the service client, writing the choices into the
 * selected outcome object and returning a boolean.
 */
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.CompleteTask;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ICompleteTaskUserInput
    {
        Task<bool> CollectInputAsync(IStudioBFFService studioBFFService, IManualTask task, ISelectedOutcome userChoices);
    }
}
