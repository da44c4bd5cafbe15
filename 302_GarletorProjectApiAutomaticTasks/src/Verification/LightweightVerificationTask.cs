/*
 * Describes the verification automatic task to the task framework: its id, localized name and
 * description, the XSL template for its report, the settings page it requires and the heavy task
 * type that does the work. It applies only to merged skeleton files, and a new metadata object is
 * built on each read of the property.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Verification
{
    internal class LightweightVerificationTask : IAutomaticTaskMarker
    {
        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                return new AutomaticTaskMetaData
                {
                    Id = "Garletor.ProjectApi.AutomaticTasks.Verification",
                    Name = StringResources.VerificationTask_Name,
                    Description = StringResources.VerificationTask_Description,
                    ReportRendererTemplateName = "Verification.xsl",
                    SupportedFileTypes = new[] { TaskFileType.SkeletonMergedFile },
                    RequiresSettingsPage = new[] { "BatchProcessing_VerifyFiles" },
                    HeavyTaskType = typeof(VerificationTask)
                };
            }
        }
    }
}
