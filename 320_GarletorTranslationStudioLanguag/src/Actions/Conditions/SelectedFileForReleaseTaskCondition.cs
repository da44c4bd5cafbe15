/*
 * Decides whether the release-task action is enabled. The project must allow the release
 * operation, and the selected files must map to exactly one open, imported cloud task. That task
 * must be Accepted and assigned to the current API user. The && order ensures that CheckFileTasks
 * stores the task in SelectedTask before the status and assignment checks read it. A user change
 * triggers re-evaluation.
 */
using System;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.LanguageCloudTasks;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.LanguageCloud.Events;

namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
    internal class SelectedFileForReleaseTaskCondition : SelectedFileCondition, ISelectedFileForReleaseTaskCondition
    {
        private readonly IApiContext _apiContext;
        
        public SelectedFileForReleaseTaskCondition(IProjectManagementService projectManagementService, 
            IEventAggregator eventAggregator,
            IApiContext apiContext) : base(projectManagementService, eventAggregator)
        {
            _apiContext = apiContext;
            eventAggregator.GetEvent<UserChangedEvent>().Subscribe(OnUserChanged);
            _conditionIsFor = ConditionIsFor.SingleFile;
        }

        private void OnUserChanged(UserChangedEvent userChangedEvent)
        {
            UpdateValue();
        }
        /// <summary>
        /// Holds the last task found by CheckFileTasks; it only has meaning when that run returned
        /// true.
        /// </summary>
        public IManualTask SelectedTask { get; set; }

        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            return IsActionEnabled(files);
        }

        public bool IsActionEnabled(IProjectFile[] files)
        {
            // The first file's project stands for all files, so at least one file is required.
            return files[0].Project.AllowsOperation("ReleaseTaskFileInLanguageCloudOperation") &&
                CheckFileTasks(files) &&
                SelectedTask.Status == TaskStatus.Accepted && 
                SelectedTask.IsTaskAssignedToUser(_apiContext.UserId);
        }

        private bool CheckFileTasks(IProjectFile[] files)
        {
            var manualTasks = files[0].Project.ManualTasks;
            var count = 0;

            // Counts distinct tasks that touch any selected file. The break stops after the first
            // matching file, so a task covering two files adds 1. Two different tasks give count
            // 2, and the method returns false.
            foreach (var task in manualTasks.OfType<ICloudManualTask>())
            {
                foreach (var file in files)
                {
                    var isValidTask = task.Files.Any(a => a.ProjectFile.Guid.Equals(file.Guid)) &&
                                  task.Status != TaskStatus.Completed && task.IsImported;

                    if (isValidTask)
                    {
                        SelectedTask = task;
                        count++;
                        break;
                    }
                }
            }

            return count == 1;
        }
    }
}
