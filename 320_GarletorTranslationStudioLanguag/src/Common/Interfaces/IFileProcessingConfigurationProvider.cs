/*
 * Asynchronously loads file type configurations for a location, given an access query and the
 * folders response, as an observable collection suited to UI binding.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface IFileProcessingConfigurationProvider
    {
        Task<ObservableCollection<FileTypeConfiguration>> GetFileTypeModels(Location location, 
                    string accessQuery, FoldersModelResponse folders);
    }
}
