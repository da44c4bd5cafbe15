/*
 * Enables the complete-tasks action only when all selected manual tasks can be completed locally
 * and share one workflow stage. The base task condition passes the current selection to
 * AreTasksSupported, and a user-changed event calls UpdateValue so the result is recomputed for
 * the new user. Explicit interface members forward the base Project and Tasks.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Events;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using System;
using System.Linq;

namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
    public class SelectedTasksForCompleteTasksCondition : SelectedTaskCondition, ISelectedTasksForCompleteTasksCondition
    {
        public SelectedTasksForCompleteTasksCondition(IProjectManagementService projectManagementService,
            IEventAggregator eventAggregator) :
           base(projectManagementService, eventAggregator)
        {
            eventAggregator.GetEvent<UserChangedEvent>()
                .Subscribe(OnUserChanged);
        }

        private void OnUserChanged(UserChangedEvent userChangedEvent)
        {
            // On user change we need to update the enabled state
            // of each task.
            UpdateValue();
        }

        /// <summary>
        /// The base condition uses this override for its value; it delegates to IsActionEnabled.
        /// </summary>
        protected override bool AreTasksSupported(IManualTask[] tasks)
        {
            return IsActionEnabled(tasks);
        }

        internal bool IsActionEnabled(IManualTask[] tasks)
        {
            // Allow multiple selection for more than one task.
            // Allow more than one selected task to be completable if they all are in the same workflow stage.
            if (tasks.Any())
            {
                // Each task must have a file, because the operation permission is read from the
                // first file's project, and Files[0] is only read after the length check passes.
                // Cancelled, completed or not locally executable tasks fail.
                if (tasks.All(task => task.Files.Length > 0
                        && task.Files[0].ProjectFile.Project.AllowsOperation("CompleteTaskFileInLanguageCloudOperation") &&
                        task.Status != TaskStatus.Cancelled &&
                        task.Status != TaskStatus.Completed &&
                        task.IsLocallyExecutable))
                {
                    // Stages are compared with the first task's. Example: two tasks at stages A
                    // and B pass the previous check yet yield false.
                    return tasks.All(task => task.WorkflowStage == tasks[0].WorkflowStage);
                }
            }

            // Reached for an empty selection or when any task fails the checks.
            return false;
        }

        IProject ISelectedTasksForCompleteTasksCondition.Project => Project;

        IManualTask[] ISelectedTaskCondition.Tasks => Tasks;
    }
}
