/*
 * Describes the export files task to the task framework without creating it. The metadata gives a
 * fixed id, a localized name and description, and accepts bilingual target files and any
 * translatable or original file. It generates no file type, needs the BatchProcessing_ExportFiles
 * settings page, and names ExportFilesTask as the type that does the work. A new metadata object
 * is built on every read.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation
{
    internal class LightweightExportFilesTask : IAutomaticTaskMarker
    {
        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                var metadata = new AutomaticTaskMetaData();
                metadata.Id = "Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation.ExportFiles";
                metadata.Name = StringResources.ExportFiles_Name;
                metadata.Description = StringResources.ExportFiles_Desc;
                metadata.GeneratedFileType = TaskFileType.None;
                metadata.SupportedFileTypes = new[] { TaskFileType.BilingualTargetFile, TaskFileType.AnyTranslatableOrOriginalFile };
                metadata.RequiresSettingsPage = new[] { "BatchProcessing_ExportFiles" };

                metadata.HeavyTaskType = typeof(ExportFilesTask);
                return metadata;
            }
        }
    }
}
