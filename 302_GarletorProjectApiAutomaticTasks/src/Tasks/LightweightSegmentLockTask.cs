/*
 * Registers segment lock metadata with a fixed id and resource-based name and description, and
 * points to SegmentLockTask for per-file work.
 */
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks
{
    /// <summary>
    /// Provides the metadata for Segment lock task.
    /// </summary>
    internal class LightweightSegmentLockTask : IAutomaticTaskMarker
    {
        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                var taskMetadata = new AutomaticTaskMetaData();

                taskMetadata.Id = "Garletor.ProjectApi.AutomaticTasks.SegmentLock";
                taskMetadata.Name = StringResources.SegmentLock_Name;
                taskMetadata.Description = StringResources.SegmentLock_Description;

                // Creates a one-element array holding the default value of TaskFileType, because
                // no element is assigned afterwards.
                taskMetadata.SupportedFileTypes = new TaskFileType[1];
                taskMetadata.HeavyTaskType = typeof(SegmentLockTask);

                return taskMetadata;
            }
        }
    }
}
