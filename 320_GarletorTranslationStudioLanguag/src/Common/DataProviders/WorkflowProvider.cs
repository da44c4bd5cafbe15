/*
 * Loads project workflows from the studio back-end service for a resource query strategy, source
 * language, target languages and permissions. The workflow converter turns them into wizard
 * ProjectWorkflow models, which are returned as an ObservableCollection for binding.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model;

namespace Garletor.TranslationStudio.LanguageCloud.Common.DataProviders
{
    public class WorkflowProvider : IWorkflowProvider
    {
        public WorkflowProvider(IStudioBFFService studioBFFService, IWorkflowConverter workflowConverter)
        {
            _studioBFFService = studioBFFService;
            _workflowConverter = workflowConverter;
        }

        public async Task<ObservableCollection<ProjectWorkflow>> GetWorkflows(string resourcesQueryStrategy,
            string sourceLanguage, List<string> targetLanguages, List<string> permissions)
        {
            // The arguments are forwarded unchanged. Only the response's Items list is converted,
            // and the new collection holds the converter's results in the order they are produced.
            var sdkWorkflows = await _studioBFFService.GetProjectWorkflowsAsync(resourcesQueryStrategy, sourceLanguage,
                targetLanguages, permissions);
            return new ObservableCollection<ProjectWorkflow>(
                _workflowConverter.ConvertProjectWorkflowModelCollectionToProjectWorkflowCollection(sdkWorkflows.Items));
        }

        private readonly IStudioBFFService _studioBFFService;
        private readonly IWorkflowConverter _workflowConverter;
    }
}
