using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks
{
    /// <summary>
    /// Runs per file but performs no work; base constructed with false, unlike ConversionTask.
    /// </summary>
    internal class SegmentLockTask : AbstractFileLevelAutomaticTaskImplementation
    {
        public SegmentLockTask() : base(false)
        {
        }

        /// <summary>
        /// Note: This is a placeholder task, no functionality is provided for it yet.
        /// </summary>
        protected override void ProcessFile(IExecutingTaskFile taskFile)
        {
        }
    }
}
