using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation
{
    /// <summary>
    /// Declares the metadata for the GenerateTargetFileLC task. It has a fixed id and localized
    /// texts, produces no generated file type, and uses the BatchProcessing_ExportFiles settings
    /// page. It accepts bilingual target files and any translatable or original file, and names
    /// GenerateTargetFileLC as the working type.
    /// </summary>
    internal class LightweightGenerateTargetFileLC : IAutomaticTaskMarker
    {
        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                var metadata = new AutomaticTaskMetaData();
                metadata.Id = "Garletor.ProjectApi.AutomaticTasks.GenerateTargetFileLC";
                metadata.Name = StringResources.GenerateTargetFilesLC_Name;
                metadata.Description = StringResources.GenerateTargetFilesLC_Desc;
                metadata.GeneratedFileType = TaskFileType.None;

                metadata.RequiresSettingsPage = new[] { "BatchProcessing_ExportFiles" };
                // Marks the task as restricted for task sequences; the framework decides what that
                // restriction does.
                metadata.RestrictedForTaskSequence = true;
                metadata.SupportedFileTypes = new[] { TaskFileType.BilingualTargetFile, TaskFileType.AnyTranslatableOrOriginalFile };
                metadata.HeavyTaskType = typeof(GenerateTargetFileLC);
                return metadata;
            }
        }
    }
}
