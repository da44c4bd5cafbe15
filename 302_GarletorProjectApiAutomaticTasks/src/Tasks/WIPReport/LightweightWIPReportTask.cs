using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.WIPReport
{
    /// <summary>
    /// Registers the work-in-progress report, which counts the segments of the project's files by the work they
    /// still need and writes one report.
    /// </summary>
    internal class LightweightWIPReportTask : IAutomaticTaskMarker
    {
        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                return new AutomaticTaskMetaData
                {
                    Id = "Garletor.ProjectApi.AutomaticTasks.WIPReport",
                    Name = StringResources.WIPReportTask_Name,
                    Description = StringResources.WIPReportTask_Description,
                    GeneratedFileType = TaskFileType.Report,
                    SupportedFileTypes = new[] { TaskFileType.Bilingual, TaskFileType.TranslatableFile },
                    HeavyTaskType = typeof(WIPReportTask)
                };
            }
        }
    }
}
