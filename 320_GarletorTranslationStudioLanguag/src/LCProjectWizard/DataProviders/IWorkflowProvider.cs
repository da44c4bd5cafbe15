/*
 * Loads project workflows asynchronously for an access query, a source language, a target language
 * list and a FoldersResponse, the same parameter list as IPricingProvider.GetPricingModels.
 */
using Garletor.ApiClientSdk.Folders.Models;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public interface IWorkflowProvider
    {
        Task<ObservableCollection<ProjectWorkflow>> GetWorkflows(string accessQuery,
                                               string sourceLanguage,
                                               List<string> targetLanguages,
                                               FoldersResponse folders);
    }
}
