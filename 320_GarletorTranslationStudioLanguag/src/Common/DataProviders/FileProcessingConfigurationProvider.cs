/*
 * Fetches all file type configurations from the studio BFF service for the given query and maps
 * each to a FileTypeConfiguration whose location name is resolved against the folders passed in
 * the same call.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.ApiClientSdk.StudioSubscription;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Common.DataProviders
{
	public class FileProcessingConfigurationProvider : IFileProcessingConfigurationProvider
	{
		private readonly IStudioBFFService _studioBFFService;
		/// <summary>
		/// Holds the folders from the latest GetFileTypeModels call, which the mapping lambda
		/// reads.
		/// </summary>
		private FoldersModelResponse _folders;

		public FileProcessingConfigurationProvider(IStudioBFFService studioBFFService)
		{
			_studioBFFService = studioBFFService;
		}

		public async Task<ObservableCollection<FileTypeConfiguration>> GetFileTypeModels(Location location, string accessQquery, FoldersModelResponse folders)
		{
			_folders = folders;
			var fileTypeConfigurationModels = new ObservableCollection<FileTypeConfiguration>();
			var fileTypeConfigurationsModelResponse = await _studioBFFService.GetAllConfigurationsAsync(accessQquery).ConfigureAwait(false);
			fileTypeConfigurationsModelResponse.Items.ToList().ForEach(p =>
			{
				// Adds one model per response item, in response order, so an empty Items list
				// gives an empty collection.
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
