/*
 * Registers the translate-and-analyze automatic task with the task framework. The metadata gives
 * its id, display name, description, report template, accepted file types and three required
 * settings pages, and it names TranslateAndAnalyzeTask as the type that does the heavy work.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze
{
    class LightweightTranslateAndAnalyzeTask : IAutomaticTaskMarker
    {
        /// <summary>
        /// A new metadata object is built on every read. The file types form a single entry that
        /// combines both flags.
        /// </summary>
        public IAutomaticTaskMetaData AutomaticTaskMetaData =>
            new AutomaticTaskMetaData
            {
                Id = "Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalysis",
                Name = StringResources.TranslateAndAnalyze_Name,
                Description = StringResources.TranslateAndAnalyze_Description,
                ReportRendererTemplateName = "TranslateAnalysis.xsl",
                SupportedFileTypes = new[]
                {
                    TaskFileType.Native | TaskFileType.Translatable
                },
                RequiresSettingsPage = new[]
                {
                    "BatchProcessing_Pretranslation", 
                    "TranslationMemorySettings_AnalysisBands", 
                    "BatchProcessing_Analysis"
                },
                HeavyTaskType = typeof(TranslateAndAnalyzeTask)
            };
    }
}
