/*
 * Describes the pseudotranslate task without doing any of its work. Each read of
 * AutomaticTaskMetaData builds a new metadata object that names the task, its settings page, the
 * file types it reads and writes, and the PseudoTranslateTask type that does the processing.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    /// <summary>
    /// Lightweight marker that describes the pseudotranslate task;
    /// the work itself is done by <see cref="PseudoTranslateTask"/>.
    /// </summary>
    internal class LightweightPseudoTranslateTask : IAutomaticTaskMarker
    {
        /// <summary>
        /// Fixed identifier returned as the task's Id on every metadata read.
        /// </summary>
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.PseudoTranslate";

        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                AutomaticTaskMetaData metadata = new AutomaticTaskMetaData();

                metadata.Id = _id;
                metadata.Name = StringResources.PseudoTranslate_Name;
                metadata.Description = StringResources.PseudoTranslate_Description;
                metadata.GeneratedFileType = TaskFileType.BilingualTarget;
                metadata.SupportedFileTypes = new TaskFileType[] { TaskFileType.BilingualTarget };
                metadata.RequiresSettingsPage = new string[] { "PseudoTranslate_SettingsPage" };
                // Links this marker to the class that performs the pseudotranslation.
                metadata.HeavyTaskType = typeof(PseudoTranslateTask);

                return metadata;
            }
        }
    }
}
