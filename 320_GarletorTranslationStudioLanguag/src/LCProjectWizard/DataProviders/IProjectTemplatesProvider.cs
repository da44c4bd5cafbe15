/*
 * Reads project templates for a location, optionally narrowed by languages, and loads the settings
 * of one template by its id, both asynchronously.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public interface IProjectTemplatesProvider
    {
        /// <summary>
        /// Both language filters default to null, so a caller may pass only the location id.
        /// </summary>
        Task<ObservableCollection<ProjectTemplateModel>> GetProjectTemplates(string locationId, string sourceLanguage = null, List<string> targetLanguages = null);

        Task<ProjectTemplateSettings> GetProjectTemplateSettings(string projectTemplateId);
    }
}
