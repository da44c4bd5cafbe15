/*
 * Loads file type configurations asynchronously for a Location, also taking an access query string
 * and a FoldersResponse; results come back as an ObservableCollection.
 */
using Garletor.ApiClientSdk.Folders.Models;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.ApiClientSdk.StudioBFF;
using System.Collections.ObjectModel;
using Garletor.TranslationStudio.LanguageCloud.Events;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public interface IFileProcessingConfigurationProvider
    {
        /// <summary>
        /// The FoldersResponse parameter has the same type as the second item returned by
        /// IFolderProvider.GetFolders.
        /// </summary>
        Task<ObservableCollection<FileTypeConfiguration>> GetFileTypeModels(Location location, string accessQuery, FoldersResponse folders);
    }
}
