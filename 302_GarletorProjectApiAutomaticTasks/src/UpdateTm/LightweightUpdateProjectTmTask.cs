/*
 * Describes the project TM update task as metadata. Each read builds a new object with the id, the
 * localized name and description, and the same UpdateTm.xsl template and settings page as the main
 * TM task. It names UpdateProjectTmTask as the type that does the work.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    /// <summary>
    /// Task to update the project TM with the translations contained in the project files
    /// </summary>
    internal class LightweightUpdateProjectTmTask : IAutomaticTaskMarker
    {
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.UpdateProjectTm";

        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                var metaData = new AutomaticTaskMetaData();
                metaData.Id = _id;
                metaData.Name = StringResources.UpdateProjectTmTask_Name;
                metaData.Description = StringResources.UpdateProjectTmTask_Description;
                metaData.ReportRendererTemplateName = "UpdateTm.xsl";
                // Lists the same two file types as the main TM task, in the other order.
                metaData.SupportedFileTypes = new TaskFileType[] { TaskFileType.ProjectReferenceFile, TaskFileType.ProjectSourceFile };
                metaData.RequiresSettingsPage = new string[] { "BatchProcessing_TranslationMemoryUpdate" };
                metaData.HeavyTaskType = typeof(UpdateProjectTmTask);
            
                return metaData;
            }
        }
    }
}
