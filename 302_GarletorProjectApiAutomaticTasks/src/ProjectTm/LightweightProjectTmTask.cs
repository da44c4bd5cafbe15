/*
 * Describes an automatic task by building fresh metadata on each read: its identifier, localized
 * name and description, permission to run multi-threaded, bilingual translated content as the only
 * file type, one required settings page, and ProjectTmTask as its heavy task type.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.ProjectTm
{
    class LightweightProjectTmTask : IAutomaticTaskMarker
    {
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.ProjectTm";

        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                var t = new AutomaticTaskMetaData();
                
                t.Id = _id;
                t.Name = StringResources.ProjectTmTask_Name;
                t.Description = StringResources.ProjectTmTask_Description;
                t.AllowMultiThreading = true;
                t.SupportedFileTypes = new[] { TaskFileType.BilingualTranslatedContent };
                t.RequiresSettingsPage = new[] { "BatchProcessing_CreateProjectTranslationMemory" };
                t.HeavyTaskType = typeof(ProjectTmTask);

                return t;
            }
        }
    }
}
