/*
 * Describes the Retrofit task to the task framework: its identity and texts, the reviewed files it
 * accepts, the temporary output it produces, the settings page it needs, and the type that does
 * the work.
 */
using Garletor.ProjectApi.AutomaticTasks.Retrofit;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Retrofit
{   
    /// <summary>
    /// Class implementing the Retrofit automatic task.
    /// </summary>
    internal class LightweightRetrofitTask : IAutomaticTaskMarker
    {
        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                // A new metadata object is built on each read, and all of the per-file processing
                // is handed to RetrofitTask.
                return new AutomaticTaskMetaData
                {
                    Id = "Garletor.ProjectApi.AutomaticTasks.Retrofit",
                    Name = StringResources.Retrofit_Name,
                    Description = StringResources.Retrofit_Description,
                    GeneratedFileType = TaskFileType.Temporary,
                    SupportedFileTypes = new [] { TaskFileType.Reviewed },
                    RequiresSettingsPage = new [] { "BatchProcessing_Retrofit" },
                    HeavyTaskType = typeof(RetrofitTask)
                };
            }
        }
    }
}
