/*
 * Declares metadata for the target translation task. It accepts any translatable or original file
 * and reports bilingual target files as its generated type. It asks for no settings page, and
 * names GenerateTargetTranslationTask as the type that runs the work.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation
{

    internal class LightweightGenerateTargetTranslationTask : IAutomaticTaskMarker
    {
        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                var metadata = new AutomaticTaskMetaData();
                metadata.Id = "Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation";
                metadata.Name = StringResources.Generate_Target_Translation_Name;
                metadata.Description = StringResources.Generate_Target_Translation_Description;
                metadata.GeneratedFileType = TaskFileType.BilingualTargetFile;
                metadata.SupportedFileTypes = new[] { TaskFileType.AnyTranslatableOrOriginalFile };
                metadata.HeavyTaskType = typeof(GenerateTargetTranslationTask);
                return metadata;
            }
        }
    }
}
