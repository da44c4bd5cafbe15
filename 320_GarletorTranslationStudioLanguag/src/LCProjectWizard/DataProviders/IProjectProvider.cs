/*
 * Project contract: SaveProject takes wizard data and returns a string, while attaching files and
 * settings, starting the workflow and deleting all take a project id string; the boolean results
 * report each operation's outcome.
 */
using Garletor.TranslationStudio.LanguageCloud.LanguageCloudApi;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Customers.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Projects.Model;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Projects.Models;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public interface IProjectProvider
    {
        /// <summary>
        /// Attaches a file by name and URL with its source language, FileRole usage and extension,
        /// returning a string.
        /// </summary>
        Task<string> AttachFile(string projectID, string fileName, string fileUrl, string sourceLanguage, FileRole usage, string extension);
        Task<string> SaveProject(LanguageCloudProjectWizardData languageCloudProjectWizardData);
        Task<bool> StartWorkflow(string projectId);
        Task<bool> DeleteProject(string projectId);
        Task<bool> AttachProjectSettings(LanguageCloudProjectWizardData languageCloudProjectWizardData, string projectId);
    }
}
