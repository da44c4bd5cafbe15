/*
 * Describes the split task to the task framework. The task takes bilingual source files and
 * produces bilingual target files, and SplitTask is named as the type that does the work.
 */
using Garletor.ProjectApi.TaskImplementation;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.Split
{
  class LightweightSplitTask : IAutomaticTaskMarker
  {
    public IAutomaticTaskMetaData AutomaticTaskMetaData
    {
      get
      {
        AutomaticTaskMetaData taskMetaData = new AutomaticTaskMetaData();
        taskMetaData.Id = "Garletor.ProjectApi.AutomaticTasks.Split";
        taskMetaData.Name = StringResources.Split_Name;
        taskMetaData.Description = StringResources.Split_Description;
        taskMetaData.GeneratedFileType = TaskFileType.BilingualTarget;
        taskMetaData.SupportedFileTypes = new TaskFileType[] { TaskFileType.BilingualSource };
        taskMetaData.HeavyTaskType = typeof(SplitTask);
        return taskMetaData;
      }
    }
  }
}
