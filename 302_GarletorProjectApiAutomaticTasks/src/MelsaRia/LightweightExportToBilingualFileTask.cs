/*
 * Describes the export-for-review task, which is limited to Sdlxliff files, needs the export
 * settings page, and is carried out by ExportToBilingualFileTask.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
    internal class LightweightExportToBilingualFileTask : IAutomaticTaskMarker
    {
        #region Private Fields
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.ExportForReview";
        #endregion

        #region IAutomaticTaskMarker Members
        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                // Every read of the property builds a new metadata object, so callers never share
                // one instance.
                var automaticTaskMetaData = new AutomaticTaskMetaData();
                automaticTaskMetaData.Id = _id;
                automaticTaskMetaData.Name = StringResources.ExportBDX_Name;
                automaticTaskMetaData.Description = StringResources.ExportBDX_Desc;
                automaticTaskMetaData.GeneratedFileType = TaskFileType.Unknown;
                automaticTaskMetaData.SupportedFileTypes = new[] { TaskFileType.Sdlxliff };
                automaticTaskMetaData.RequiresSettingsPage = new[] { "BatchProcessing_ExportForReview" };
                // The heavy task type names the class that does the actual export work.
                automaticTaskMetaData.HeavyTaskType = typeof (ExportToBilingualFileTask);
                return automaticTaskMetaData;
            }
        }
        #endregion
    }
}
