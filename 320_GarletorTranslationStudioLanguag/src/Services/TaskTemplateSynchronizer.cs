/*
 * Brings the workflow's task templates in line with the task types that a cloud project uses.
 * SyncTaskTemplates collects the distinct task type ids from the project's tasks, compares them
 * with the templates the workflow already has, and fetches definitions for the unknown ones from
 * the StudioBFF service. AddToWorkflow then registers each fetched type as an automatic or a
 * manual template, and manual templates get a workflow stage chosen from their system key. Fetch
 * failures are not rethrown: they are parsed into a cloud error and, when one results, shown as a
 * notification.
 */
using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System.Linq;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchService.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.LanguageCloud;
using Task = System.Threading.Tasks.Task;
using TaskType = Garletor.ApiClientSdk.StudioBFF.Models.TaskType;
using WorkflowStage = Garletor.ProjectApi.WorkflowStage;

namespace Garletor.TranslationStudio.LanguageCloud.Services
{
    public class TaskTemplateSynchronizer : ITaskTemplateSynchronizer
    {
        private const string TranslationTaskTypeLC = "human-translation";
        private const string ReviewTaskTypeLC = "human-review";
        private const string ErrorTaskTypeLC = "error";
        private const string ImplementCustomerReviewTypeLC = "implement-customer-review";

        private readonly IWorkflow _workflow;
        private readonly IStudioBFFService _studioBffService;
        private readonly ICloudExceptionParser _cloudExceptionParser;
        private readonly ITranslatableTasksHandlerNotifier _notifier;

        public TaskTemplateSynchronizer(IWorkflow workflow,
            IStudioBFFService studioBffService,
            IEventAggregator eventAggregator,
            ICloudExceptionParser cloudExceptionParser)
        {
            _workflow = workflow;
            _studioBffService = studioBffService;
            _cloudExceptionParser = cloudExceptionParser;
            // The notifier is built here from the event aggregator, so each synchronizer has its
            // own.
            _notifier = new TranslatableTasksHandlerNotifier(eventAggregator);
        }

        public void SyncTaskTemplates(DetailedProject projectInfo)
        {
            if (projectInfo?.Tasks == null || !projectInfo.Tasks.Any())
            {
                return;
            }
            
            // Distinct avoids asking for the same type twice. The query is deferred and is
            // evaluated only when newTaskTemplates is enumerated.
            var projectTaskTemplates = projectInfo.Tasks.Select(t => t.Type).Distinct();

            var studioTaskTemplates = new List<string>();
            // Reads all templates while holding the lock on the automatic template collection,
            // which coordinates with any other code that locks the same object. Null templates are
            // skipped and only their ids are kept.
            lock (_workflow.AutomaticTaskTemplates)
            {
                studioTaskTemplates = _workflow.GetAllTaskTemplates().Where(t=>t != null).Select(t => t.Id).ToList();
            }
            
            // This filter is deferred, so it runs again on both Any() and ToArray(). List.Contains
            // compares ids with ordinal, case-sensitive equality.
            var newTaskTemplates = projectTaskTemplates.Where(t => !studioTaskTemplates.Contains(t));
            if (newTaskTemplates.Any())
            {
                try
                { 
                    // The async call runs on a thread-pool thread and is waited on synchronously,
                    // so this method blocks until the service answers. Task.Run keeps the awaited
                    // continuation off the caller's synchronization context.
                    var taskTemplates = Task.Run(() => _studioBffService.GetTaskTypesAsync(newTaskTemplates.ToArray(), false)).GetAwaiter().GetResult();
                    AddToWorkflow(taskTemplates);
                }
                catch (Exception e)
                {
                    var cloudError = _cloudExceptionParser.GetError(e);
                    // The empty property pattern matches any non-null value, so nothing is shown
                    // when the parser returns null. Each notification gets a fresh id.
                    if (cloudError is {})
                    {
                        _notifier.ShowGetTaskTypesFailedNotification(Guid.NewGuid(), cloudError);
                    }
                }
            }
        }

        private void AddToWorkflow(ApiClientSdk.StudioBFF.ResponseModels.TaskTypesResponse taskTemplates)
        {
            if (taskTemplates == null || taskTemplates.Items == null)
            {
                return;
            }

            foreach (var taskTemplate in taskTemplates.Items)
            {
                // Only an explicit true takes the automatic branch; every other value is handled
                // as a manual template.
                if (taskTemplate.Automatic == true)
                {
                    _workflow.AddAutomaticTaskTemplate(taskTemplate.SystemKey,
                        taskTemplate.Name, taskTemplate.Description);
                }
                else
                {
                    // A manual template is added only when no template with this system key
                    // exists, so repeated syncs do not duplicate it.
                    var existingTaskTemplate = _workflow.GetTaskTemplateById(taskTemplate.SystemKey);
                    if (existingTaskTemplate == null)
                    {
                        _workflow.AddManualTaskTemplate(taskTemplate.SystemKey,
                            taskTemplate.Name, taskTemplate.Description, GetWorkflowStageForTask(taskTemplate), true, taskTemplate.IsLocallyExecutable);
                    }
                }
            }
        }

        /// <summary>
        /// Maps known cloud system keys to workflow stages, for example "human-review" to
        /// Review_Translator1 and "error" to PostTranslation_CorrectionOfErrors. Any other key
        /// yields NotSet.
        /// </summary>
        private WorkflowStage GetWorkflowStageForTask(TaskType taskTemplate)
        {
            switch (taskTemplate.SystemKey)
            {
                case TranslationTaskTypeLC:
                    return WorkflowStage.Translation;
                case ReviewTaskTypeLC:
                    return WorkflowStage.Review_Translator1;
                case ImplementCustomerReviewTypeLC:
                    return WorkflowStage.Review_Translator2;
                case ErrorTaskTypeLC:
                    return WorkflowStage.PostTranslation_CorrectionOfErrors;
                default:
                    return WorkflowStage.NotSet;
            }
        }
    }
}
