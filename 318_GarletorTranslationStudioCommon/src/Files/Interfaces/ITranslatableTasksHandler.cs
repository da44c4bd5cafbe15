using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.Interfaces
{
    /// <summary>
    /// Handles task-related decisions for translatable files, either for the tasks now available on
    /// them or for treating cloud tasks as reverted and completed. Both methods report the outcome
    /// asynchronously as a boolean.
    /// </summary>
    public interface ITranslatableTasksHandler
    {
        /// <summary>
        /// Handles the task.
        /// </summary>
        /// <param name="files">
        /// The files.
        /// </param>
        /// <returns>
        /// True or false.
        /// </returns>
        Task<bool> HandleAvailableTasksAsync(ITranslatableFile[] files);

        /// <summary>
        /// Handles the as LC revert completed task.
        /// </summary>
        /// <param name="project">
        /// The project.
        /// </param>
        /// <param name="tasks">
        /// The tasks.
        /// </param>
        /// <returns>
        /// True or false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        Task<bool> HandledAsLCRevertCompletedTaskAsync(IProject project, IManualTaskFile[] tasks);
    }
}
