using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.ProjectApi.TaskImplementation
{
    /// <summary>
    /// An automatic task that works on the content of each file, through a converter the task
    /// runner opens on the file.
    /// </summary>
    public interface IContentProcessingTaskImplementation : IAbstractTaskImplementation
    {
        /// <summary>
        /// Whether the task runs on the file at all.
        /// </summary>
        bool ShouldProcessFile(IExecutingTaskFile executingTaskFile);

        /// <summary>
        /// Adds the task's processors to the converter of the file.
        /// </summary>
        void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter);

        /// <summary>
        /// Called after the converter ran on the file.
        /// </summary>
        FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter);

        /// <summary>
        /// Whether files may be processed on several threads at once.
        /// </summary>
        bool ShouldRunOnMultipleThreads { get; }
    }
}
