/*
 * Describes the main TM update task as metadata. Each read builds a new object with the id, the
 * localized name and description, the UpdateTm.xsl template, and the TM update settings page as a
 * requirement. It names UpdateMasterTmTask as the type that does the work.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    /// <summary>
    /// Task to update the main TM
    /// </summary>
    internal class LightweightUpdateMasterTmTask : IAutomaticTaskMarker
    {
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.UpdateMasterTm";

        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                var metaData = new AutomaticTaskMetaData();
                metaData.Id = _id;
                metaData.Name = StringResources.UpdateMasterTmTask_Name;
                metaData.Description = StringResources.UpdateMasterTmTask_Description;
                metaData.ReportRendererTemplateName = "UpdateTm.xsl";
                // Both project source and reference files are accepted as input for the update.
                metaData.SupportedFileTypes = new TaskFileType[] { TaskFileType.ProjectSourceFile, TaskFileType.ProjectReferenceFile };
                metaData.RequiresSettingsPage = new string[] { "BatchProcessing_TranslationMemoryUpdate" };
                metaData.HeavyTaskType = typeof(UpdateMasterTmTask);
                return metaData;
            }
        }
    }
}
