    /*
     * Wraps a public content task in an internal adapter so the automation pipeline can run it as
     * a processor task.
     */
    using Garletor.ProjectApi.AutomaticTasks;

    namespace Garletor.ProjectAutomation.FileBased.Internal.Adaptors
    {
    internal static class ContentBatchTasksExtensions
    {
        public static AbstractContentProcessorTaskImplementation ToInternal(this AbstractContentTask task)
        {
            return new InternalAbstractContentTaskAdapter(task);
        }
    }
}
