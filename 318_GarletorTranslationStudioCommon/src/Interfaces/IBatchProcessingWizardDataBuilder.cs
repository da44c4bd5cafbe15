using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.Interfaces
{
    /// <summary>
    /// Prepares the shared data the batch processing wizard starts from. The Try prefix suggests
    /// the result may be absent, so callers should check it.
    /// </summary>
    public interface IBatchProcessingWizardDataBuilder
    {
        /// <summary>
        /// This method uses the except the passed project BFF implementation of <see cref="IProject"/> interface to get the corresponding project file and than 
        /// builds and implementation of <see cref="IInitialProjectFilesSelector"/> interface.
        /// </summary>
        /// <param name="project">A BFF implenetation of <see cref="IProject"/> interface.</param>
        /// <param name="taskTemplate">An implementation of <see cref="ITaskTemplate"/> interface.</param>
        IBatchProcessingSharedData TryCreateBatchProcessingWizardData(IProject project, ITaskTemplate taskTemplate);

        /// <summary>
        /// This method creates an implementation of <see cref="IBatchProcessingSharedData"/> with given project, task template, and implementation
        /// of <see cref="IInitialProjectFilesSelector"/> but the latter contains only the given project files. 
        /// </summary>
        /// <param name="project">An implementation of <see cref="IProject"/> interface.</param>
        /// <param name="files"> Project files that will be used to build <see cref="IInitialProjectFilesSelector"/> interface.</param>
        /// <param name="taskTemplate">An implementation of <see cref="ITaskTemplate"/> interface.</param>
        IBatchProcessingSharedData TryCreateBatchProcessingWizardData(IProject project, ITranslatableFile[] files, ITaskTemplate taskTemplate);
    }
}
