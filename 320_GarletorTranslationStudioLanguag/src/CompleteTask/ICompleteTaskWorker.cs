/*
 * Asynchronously completes the given manual tasks and files of one project.
 */
using System.Threading.Tasks;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.CompleteTask
{
    public interface ICompleteTaskWorker
    {
        Task ExecuteAsync(IProject project, IManualTask[] tasks, IProjectFile[] files);
    }
}
