/*
 * Accepts the selection only when it is exactly one manual task whose first file belongs to an LC
 * project.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public class SelectedTaskForOpenInLanguageCloudCondition : SelectedTaskCondition
    {
        public SelectedTaskForOpenInLanguageCloudCondition(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }

        protected override bool AreTasksSupported(IManualTask[] tasks)
        {
            // Length is tested first, so tasks[0] is read only when exactly one task is selected.
            return tasks.Length == 1 && tasks[0].Files[0].ProjectFile.Project.IsLCProject;
        }
    }
}
