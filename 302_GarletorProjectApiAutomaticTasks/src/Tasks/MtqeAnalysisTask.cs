namespace Garletor.ProjectApi.AutomaticTasks.Tasks
{
    /// <summary>
    /// Does nothing per file; the base is constructed with false, unlike ConversionTask, which
    /// passes true.
    /// </summary>
    internal class MtqeAnalysisTask : AbstractFileLevelAutomaticTaskImplementation
    {
        public MtqeAnalysisTask() : base(false)
        {
        }

        /// <summary>
        /// Note: This is a placeholder task, no functionality is provided for it yet.
        /// </summary>
        /// <param name="taskFile">Task file executing.</param>
        protected override void ProcessFile(IExecutingTaskFile taskFile)
        {
        }
    }
}
