using System;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Events;

namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
    /// <summary>
    /// Enables the release action for a single selected task that the project allows to be released
    /// and that is ready for release.
    /// </summary>
    internal class SelectedTaskForReleaseTaskCondition : SelectedTaskCondition, ISelectedTaskForReleaseTaskCondition
    {
        public SelectedTaskForReleaseTaskCondition(IProjectManagementService projectManagementService,
             IEventAggregator eventAggregator) :
            base(projectManagementService, eventAggregator)
        {
            // Re-evaluates the condition when the signed-in user changes, since the same selection
            // can become valid or invalid for a different user.
            eventAggregator.GetEvent<UserChangedEvent>()
               .Subscribe(OnUserChanged);
        }

        private void OnUserChanged(UserChangedEvent userChangedEvent)
        {
            // On user change we need to update the enabled state
            // of each task.
            UpdateValue();
        }

        protected override bool AreTasksSupported(IManualTask[] tasks)
        {
            return IsActionEnabled(tasks);
        }

        /// <summary>
        /// The length check runs first, so an empty selection returns false before the first
        /// element is read. Reading the first file assumes the selected task has at least one file.
        /// </summary>
        internal bool IsActionEnabled(IManualTask[] tasks)
        {
            // Allow for only one task being selected at a time.
            // Allow task to be released only when in 'Ready to Release' state.
            return tasks.Length == 1
                   && tasks[0].Files[0].ProjectFile.Project.AllowsOperation("ReleaseTaskFileInLanguageCloudOperation")
                   && tasks[0].Status == TaskStatus.ReadyForRelease;
        }

        /// <summary>
        /// Explicit implementation that exposes the base class Project through this interface.
        /// </summary>
        IProject ISelectedTaskForReleaseTaskCondition.Project => Project;

        IManualTask[] ISelectedTaskCondition.Tasks => Tasks;
    }
}
