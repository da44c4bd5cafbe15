/*
 * Decides whether the complete-task action is enabled for the selected files, and records which
 * cloud tasks it would act on. The base class calls AreFilesSupported, which runs IsActionEnabled.
 * That method first checks that the project allows the complete operation. Then CheckFileTasks
 * fills SelectedTasks, and the remaining checks read that array, so this order matters. A
 * UserChangedEvent re-runs the evaluation through UpdateValue.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.LanguageCloudTasks;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.LanguageCloud.Events;

namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
    internal class SelectedFileForCompleteTaskCondition : SelectedFileCondition, ISelectedFileForCompleteTaskCondition
    {
        /// <summary>
        /// Set on each CheckFileTasks run; callers read it after evaluation to learn which tasks
        /// would be completed.
        /// </summary>
        public IManualTask[] SelectedTasks { get; private set; }

        public SelectedFileForCompleteTaskCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator) : base(projectManagementService, eventAggregator)
        {
            eventAggregator.GetEvent<UserChangedEvent>().Subscribe(OnUserChanged);
            _conditionIsFor = ConditionIsFor.SingleFile;
        }

        private void OnUserChanged(UserChangedEvent userChangedEvent)
        {
            UpdateValue();
        }

        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            return IsActionEnabled(files);
        }

        public bool IsActionEnabled(IProjectFile[] files)
        {
            // The first file's project stands for all files, so the array must hold at least one
            // file.
            if (!files[0].Project.AllowsOperation("CompleteTaskFileInLanguageCloudOperation")) return false;

            if (!CheckFileTasks(files)) return false;

            // SelectedTasks is non-empty here, because CheckFileTasks returned false on an empty
            // result and stopped the checks.
            if (!SelectedTasks.All(task => task.Status != TaskStatus.Rejected)) return false;

            if (!SelectedTasks.All(task => task.IsLocallyExecutable)) return false;

            // Every selected task must share one workflow stage; for example, two tasks both in
            // stage A pass, while one in A and one in B fail.
            return SelectedTasks.All(task => task.WorkflowStage == SelectedTasks[0].WorkflowStage);
        }

        private bool CheckFileTasks(IProjectFile[] files)
        {
            // A set, so a task that matches several selected files is kept once.
            var selectedTasks = new System.Collections.Generic.HashSet<IManualTask>();
            var manualTasks = files[0].Project.ManualTasks;

            foreach (var file in files)
            {
                foreach (var task in manualTasks.OfType<ICloudManualTask>())
                {
                    var isValidTask = task.Files.Any(a => a.ProjectFile.Guid.Equals(file.Guid)) &&
                                      task.IsImported &&
                                      task.Status != TaskStatus.Completed;

                    if (isValidTask) selectedTasks.Add(task);
                }
            }

            SelectedTasks = selectedTasks.ToArray();

            return SelectedTasks.Length != 0;
        }
    }
}
