/*
 * Fetches the file type settings of one file processing configuration from the service. It keeps
 * only those that are visible, enabled, not of the embedded content processor builder type, and
 * that have an extension list. Each kept profile's id, description, name and extensions are copied
 * into a new FileTypeSetting for the wizard.
 */
using Garletor.ApiClientSdk.FileTypeSettings;
using Garletor.ApiClientSdk.FileTypeSettings.QueryParameters;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public class FileTypeSettingsProvider : IFileTypeSettingsProvider
    {
		private readonly IFileTypeSettingsService _fileTypeSettingsService;
		/// <summary>
		/// Compared case-insensitively against each setting's ComponentBuilderType, so settings
		/// built by this component type never reach the returned collection.
		/// </summary>
		private const string EMBEDEDCONTENTPROCESSOR = "EmbeddedContentProcessor";

		public FileTypeSettingsProvider(IFileTypeSettingsService fileTypeSettingsService)
		{
			_fileTypeSettingsService = fileTypeSettingsService;
		}

		public async Task<ObservableCollection<FileTypeSetting>> GetAllSettingsFromConfiguration(string configurationId, string accessQuery)
		{
			var fileSettings = new ObservableCollection<FileTypeSetting>();

			var settings = await _fileTypeSettingsService.GetAllJsonSettingsFromConfigurationAsync(configurationId, new ConfigurationQueryParameters { AccessQuery = accessQuery });

			// Where is lazy, so this filter runs while the foreach below enumerates it, not at
			// this line.
			var filteredFileSettings = settings.Where(setting =>
				setting.Hidden == false &&
				setting.Enabled == true &&
				!setting.ComponentBuilderType.Equals(EMBEDEDCONTENTPROCESSOR, StringComparison.OrdinalIgnoreCase));

			foreach (var fileTypeProfile in filteredFileSettings)
			{
				// Profiles without an extension list are skipped, so the result can be empty even
				// when the service returned settings.
				if (fileTypeProfile.FileTypeProfile.FileTypeExtensions != null)
				{
					fileSettings.Add(new FileTypeSetting
					{
						FileTypeDefinitionId = fileTypeProfile.FileTypeProfile.FileTypeDefinitionId,
						FileTypeDescription = fileTypeProfile.FileTypeProfile.FileTypeDescription,
						FileTypeName = fileTypeProfile.FileTypeProfile.FileTypeName,
						FileTypeExtensions = fileTypeProfile.FileTypeProfile.FileTypeExtensions
					});
				}
			}

			return fileSettings;
		}
	}
}
