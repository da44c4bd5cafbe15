/*
 * Overrides the selected-task check inherited from SelectedTaskCondition so that support depends
 * on how many manual tasks are selected and on the project of the first file.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;

namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
    internal class SelectedTaskForOpenInLanguageCloudCondition : SelectedTaskCondition
    {
        public SelectedTaskForOpenInLanguageCloudCondition(IProjectManagementService projectManagementService, Garletor.Desktop.Platform.Services.IEventAggregator eventAggregator) : base(projectManagementService, eventAggregator)
        {
        }

        protected override bool AreTasksSupported(IManualTask[] tasks)
        {
            // Two or more tasks are rejected, and for one task only its first file's project is
            // checked.
            return tasks.Length == 1 && tasks[0].Files[0].ProjectFile.Project.IsLCProject;
        }
    }
}
