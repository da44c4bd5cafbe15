/*
 * Describes the import-from-review task, which is limited to Sdlxliff files, needs the import
 * settings page, and is carried out by ImportFromBilingualFileTask.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
    internal class LightweightImportFromBilingualFileTask : IAutomaticTaskMarker
    {
        #region Private Fields
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.ImportFromReview";
        #endregion

        #region IAutomaticTaskMarker Members
        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                // Every read of the property builds a new metadata object, so changes made by one
                // caller are not seen by another.
                var automaticTaskMetaData = new AutomaticTaskMetaData();
                automaticTaskMetaData.Id = _id;
                automaticTaskMetaData.Name = StringResources.ImportBDX_Name;
                automaticTaskMetaData.Description = StringResources.ImportBDX_Desc;
                automaticTaskMetaData.GeneratedFileType = TaskFileType.Unknown;
                automaticTaskMetaData.SupportedFileTypes = new[] { TaskFileType.Sdlxliff };
                automaticTaskMetaData.RequiresSettingsPage = new[] { "BatchProcessing_ImportFromReview" };
                // The heavy task type names the class that does the actual import work.
                automaticTaskMetaData.HeavyTaskType = typeof(ImportFromBilingualFileTask);
                return automaticTaskMetaData;
            }
        }
        #endregion
    }
}
