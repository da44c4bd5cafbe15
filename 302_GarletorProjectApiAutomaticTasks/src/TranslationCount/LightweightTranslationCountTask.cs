/*
 * Describes the translation count task as metadata. Each read of AutomaticTaskMetaData builds a
 * new object holding the id, the localized name and description, and the XSL report template. It
 * lists project source files as the only supported input, selects no generated file type, and
 * names TranslationCountTask as the type that does the work.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.TranslationCount
{
    internal class LightweightTranslationCountTask : IAutomaticTaskMarker
    {
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.TranslationCount";

        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                var metaData = new AutomaticTaskMetaData();
                metaData.Id = _id;
                metaData.Name = StringResources.Trans_Count_Name;
                metaData.Description = StringResources.Trans_Count_Description;
                metaData.GeneratedFileType = TaskFileType.NoneSelected;
                metaData.ReportRendererTemplateName = "TranslationCount.xsl";
                metaData.SupportedFileTypes = new[] { TaskFileType.ProjectSourceFile };
                metaData.HeavyTaskType = typeof(TranslationCountTask);

                return metaData;
            }
        }
    }
}
