/*
 * Loads every file processing configuration from the Studio BFF service. Each one becomes a
 * FileTypeConfiguration with its name, its id and a location name resolved against a folder tree.
 * The folders passed in are kept in a field so the projection lambda can read them, and each call
 * replaces them.
 */
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Folders.Models;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public class FileProcessingConfigurationProvider : IFileProcessingConfigurationProvider
    {
        IStudioBFFService _studioBFFService;
        private FoldersResponse _folders;
        public FileProcessingConfigurationProvider(IStudioBFFService studioBFFService)
        {
            _studioBFFService = studioBFFService;
        }

        /// <summary>
        /// accessQquery is forwarded unchanged to GetAllConfigurations.
        /// </summary>
        public async Task<System.Collections.ObjectModel.ObservableCollection<FileTypeConfiguration>> GetFileTypeModels(Location location, string accessQquery, FoldersResponse folders)
        {
            _folders = folders;
            var fileTypeConfigurationModels = new System.Collections.ObjectModel.ObservableCollection<FileTypeConfiguration>();
            // Because of ConfigureAwait(false), the rest of the method may run on a thread-pool
            // thread rather than the caller's context. That includes filling the collection.
            var response = await _studioBFFService.GetAllConfigurations(accessQquery).ConfigureAwait(false);
            response.Items.ToList().ForEach(p =>
            {
                fileTypeConfigurationModels.Add(new FileTypeConfiguration()
                {
                    Name = p.Name,
                    ConfigurationId = p.ConfigurationId,
                    LocationName = LCExtensionMethods.DetermineLocation(_folders, p.Location)
                });
            });
            return fileTypeConfigurationModels;
        }
    }
}
