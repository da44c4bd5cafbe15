/*
 * Asynchronously loads project workflows matching the source and target languages, given an access
 * query and permissions, as a bindable collection.
 */
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface IWorkflowProvider
    {
        Task<ObservableCollection<ProjectWorkflow>> GetWorkflows(string accessQuery, string sourceLanguage, List<string> targetLanguages, List<string> permissions);
    }
}
