/*
 * Describes a feedback task that takes translatable files, produces a report rendered with the
 * Feedback.xsl template, and names FeedbackTask as its heavy task type.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Feedback
{
    class LightweightFeedbackTask : IAutomaticTaskMarker
    {
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.Feedback";

        /// <summary>
        /// Each read of this property builds a new metadata object, so callers never share one
        /// instance.
        /// </summary>
        public IAutomaticTaskMetaData AutomaticTaskMetaData => new AutomaticTaskMetaData
        {
            Id = _id,
            Name = StringResources.Feedback_Name,
            Description = StringResources.Feedback_Description,
            GeneratedFileType = TaskFileType.Report,
            ReportRendererTemplateName = "Feedback.xsl",
            SupportedFileTypes = new[] { TaskFileType.TranslatableFile },
            HeavyTaskType = typeof(FeedbackTask),
        };
    }
}
