/*
 * Holds the translate automatic task's descriptive metadata: id, display texts, report template,
 * translatable-file support and the required pretranslation settings page, with TranslateTask
 * named as the type doing the actual work.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Translate
{
    internal class LightweightTranslateTask : IAutomaticTaskMarker
    {
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.Translate";

        /// <summary>
        /// Each read of this property builds a new metadata object.
        /// </summary>
        public IAutomaticTaskMetaData AutomaticTaskMetaData =>
            new AutomaticTaskMetaData
            {
                Id = _id,
                Name = StringResources.Translate_Name,
                Description = StringResources.Translate_Description,
                AllowMultiThreading = true,
                ReportRendererTemplateName = "Translate.xsl",
                SupportedFileTypes = new[] { TaskFileType.Translatable },
                RequiresSettingsPage = new[] { "BatchProcessing_Pretranslation" },
                HeavyTaskType = typeof(TranslateTask)
            };
    }
}
