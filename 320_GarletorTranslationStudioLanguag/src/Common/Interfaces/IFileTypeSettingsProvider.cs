/*
 * Asynchronously fetches all file type settings of one configuration identifier, using an access
 * query, as an observable collection.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface IFileTypeSettingsProvider
    {
        Task<ObservableCollection<FileTypeSetting>> GetAllSettingsFromConfiguration(string configurationId, string accessQuery);
    }
}
