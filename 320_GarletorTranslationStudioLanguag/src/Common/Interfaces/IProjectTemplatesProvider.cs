using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    /// <summary>
    /// Loads project templates and their settings. The language filters are optional and default to
    /// null.
    /// </summary>
    public interface IProjectTemplatesProvider
    {
        /// <summary>
        ///     Requests a list of <see cref="ProjectTemplateModel" /> for a specified location
        /// </summary>
        /// <param name="locationId">The location for which to retrieve content for</param>
        /// <param name="sourceLanguage">The source language of the project</param>
        /// <param name="targetLanguages">The target languages of the project</param>
        Task<ObservableCollection<ProjectTemplateModel>> GetProjectTemplates(string locationId, string sourceLanguage = null, List<string> targetLanguages = null);


        /// <summary>
        ///     Requests a  project template settings <see cref="ProjectTemplateSettings" />
        /// </summary>
        Task<ProjectTemplateSettings> GetProjectTemplateSettings(string projectTemplateId); 
    }
}
