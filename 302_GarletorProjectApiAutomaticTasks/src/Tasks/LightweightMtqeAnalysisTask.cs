/*
 * Registers MTQE analysis metadata with a fixed id and resource-based texts, and points to
 * MtqeAnalysisTask for per-file work.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks
{
    /// <summary>
    /// Provides the metadata for MTQE analysis task.
    /// </summary>
    internal class LightweightMtqeAnalysisTask : IAutomaticTaskMarker
    {
        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                var taskMetadata = new AutomaticTaskMetaData();

                taskMetadata.Id = "Garletor.ProjectApi.AutomaticTasks.MtqeAnalysis";
                taskMetadata.Name = StringResources.MtqeAnalysis_Name;
                taskMetadata.Description = StringResources.MtqeAnalysis_Description;

                // A one-element array whose only entry is the default value of TaskFileType, since
                // no element is assigned.
                taskMetadata.SupportedFileTypes = new TaskFileType[1];
                taskMetadata.HeavyTaskType = typeof(MtqeAnalysisTask);

                return taskMetadata;
            }
        }
    }
}
