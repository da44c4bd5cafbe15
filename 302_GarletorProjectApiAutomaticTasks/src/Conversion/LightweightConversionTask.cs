/*
 * Describes the conversion task to the task registry: a fixed id, resource-based name and
 * description, the file types it accepts and produces, and ConversionTask as the class that
 * processes each file.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Conversion
{
    /// <summary>
    /// Provides the metadata for the Conversion automatic task.
    /// </summary>
    internal class LightweightConversionTask : IAutomaticTaskMarker
    {
        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                var taskMetadata = new AutomaticTaskMetaData();

                taskMetadata.Id = "Garletor.ProjectApi.AutomaticTasks.Conversion";
                taskMetadata.Name = StringResources.Conversion_Name;
                taskMetadata.Description = StringResources.Conversion_Description;
                taskMetadata.GeneratedFileType = TaskFileType.Bilingual;

                // Original and bilingual files are accepted as input, and the output is always
                // declared as bilingual.
                taskMetadata.SupportedFileTypes = new[] { TaskFileType.Original, TaskFileType.Bilingual };
                taskMetadata.HeavyTaskType = typeof(ConversionTask);

                return taskMetadata;
            }
        }
    }
}
