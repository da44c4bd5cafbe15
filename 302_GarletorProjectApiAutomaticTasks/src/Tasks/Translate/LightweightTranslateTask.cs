/*
 * Describes the lightweight translate task to the task framework. Each read of the property below
 * builds a new metadata object with a fixed id, localized name and description, multithreading
 * allowed, a report template, bilingual files only, a required settings page and TranslateTask as
 * the heavy task type.
 */
using Garletor.ProjectApi;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Translate
{
    internal class LightweightTranslateTask : IAutomaticTaskMarker
    {
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.Translate";

        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                // A new object is built on every get, so changes a caller makes to one result are
                // not seen by later reads.
                var metaData = new AutomaticTaskMetaData();

                metaData.Id = _id;
                metaData.Name = StringResources.Translate_Name;
                metaData.Description = StringResources.Translate_Description;
                metaData.AllowMultiThreading = true;
                metaData.ReportRendererTemplateName = "Translate.xsl";
                metaData.SupportedFileTypes = new TaskFileType[] { TaskFileType.Bilingual };
                metaData.RequiresSettingsPage = new string[] { "BatchProcessing_Pretranslation" };
                metaData.HeavyTaskType = typeof(TranslateTask);
                return metaData;
            }
        }
    }
}
