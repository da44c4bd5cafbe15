/*
 * Retrieves all file type settings belonging to one configuration, identified by its string id,
 * asynchronously as an ObservableCollection; each call also takes an access query string.
 */
using System.Collections.ObjectModel;
using Garletor.ApiClientSdk.FileTypeSettings;
using Garletor.ApiClientSdk.FileTypeSettings.Client;
using Garletor.ApiClientSdk.FileTypeSettings.Models;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.TranslationStudio.LanguageCloud.Common;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public interface IFileTypeSettingsProvider
    {
        Task<ObservableCollection<FileTypeSetting>> GetAllSettingsFromConfiguration(string configurationId, string accessQuery);
    }
}
