/*
 * Turns the file type settings of one file processing configuration, fetched from the Studio BFF
 * service, into the wizard's FileTypeSetting list. Settings are first filtered by visibility,
 * enabled state and builder type. Those that pass and have extensions are then copied into a new
 * collection.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;


namespace Garletor.TranslationStudio.LanguageCloud.Common.DataProviders
{
    public class FileTypeSettingsProvider : IFileTypeSettingsProvider
    {
        /// <summary>
        /// Settings whose ComponentBuilderType matches this name, compared ignoring case, are left
        /// out of the result.
        /// </summary>
        private const string EMBEDEDCONTENTPROCESSOR = "EmbeddedContentProcessor";

        private readonly IStudioBFFService _studioBffServices;

        public FileTypeSettingsProvider(IStudioBFFService studioBffServices)
        {
            _studioBffServices = studioBffServices;
        }

        public async Task<ObservableCollection<FileTypeSetting>> GetAllSettingsFromConfiguration(string configurationId, string accessQuery)
        {
            ObservableCollection<FileTypeSetting> fileSettings = new ObservableCollection<FileTypeSetting>();

            var configurationResult = await _studioBffServices.GetAllSettingsFromConfigurationAsync(configurationId, accessQuery);
            var settingsForConfiguration = configurationResult.Items;

            // Hidden and Enabled must both have values, so a setting with either one unset is
            // dropped, just like one that is hidden or disabled.
            var filteredSettings = settingsForConfiguration.Where(setting => setting.Hidden.HasValue && !setting.Hidden.Value
         && setting.Enabled.HasValue
         && setting.Enabled.Value
         && !setting.ComponentBuilderType.Equals(EMBEDEDCONTENTPROCESSOR, StringComparison.OrdinalIgnoreCase));

            foreach (var settingsFiltered in filteredSettings)
            {
                //only process file types with extensions defined
                if (settingsFiltered.FileTypeExtensions != null)
                {
                    // FileTypeId is carried over as FileTypeDefinitionId, while the other three
                    // fields keep their names.
                    fileSettings.Add(new FileTypeSetting
                    {
                        FileTypeDefinitionId = settingsFiltered.FileTypeId,
                        FileTypeDescription = settingsFiltered.FileTypeDescription,
                        FileTypeName = settingsFiltered.FileTypeName,
                        FileTypeExtensions = settingsFiltered.FileTypeExtensions
                    });
                }
            }
            // An empty collection comes back when no setting of the configuration passes both
            // checks.
            return fileSettings;
        }
    }
}
