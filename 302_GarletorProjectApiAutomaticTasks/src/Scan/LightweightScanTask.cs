/*
 * Describes the Scan task to the task framework: its identity and texts, the source files it
 * accepts, the settings page it needs, and the type that does the work.
 */
using Garletor.ProjectApi.AutomaticTasks.Scan;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Scan
{   
    /// <summary>
    ///     Class implementing the Scan automatic task.
    /// </summary>
    internal class LightweightScanTask : IAutomaticTaskMarker
    {
        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                // A new metadata object is built on each read, and the scanning of each file is
                // handed to ScanTask.
                return new AutomaticTaskMetaData
                {
                    Id = "Garletor.ProjectApi.AutomaticTasks.Scan",
                    Name = StringResources.Scan_Name,
                    Description = StringResources.Scan_Description,
                    SupportedFileTypes = new [] {TaskFileType.SourceFile},
                    HeavyTaskType = typeof (ScanTask),
                    RequiresSettingsPage = new [] { "BatchProcessing_Scan" }
                };
            }
        }
    }
}
