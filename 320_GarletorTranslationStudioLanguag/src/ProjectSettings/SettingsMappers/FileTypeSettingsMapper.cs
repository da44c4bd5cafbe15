/*
 * Hands the file type settings of a cloud project to a loader that applies them to the local
 * project; the mapper only holds its inputs until MapProjectSettings is called.
 */
using Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers
{
    public class FileTypeSettingsMapper : IProjectSettingsMapper
    {
        private readonly IProject _project;
        private readonly ICollection<FileTypeSettings> _fileTypeSettings;
        private readonly ICloudProjectFileTypeSettingsLoader _cloudProjectFileTypeSettingsLoader;

        public FileTypeSettingsMapper(IProject project,
            ICollection<FileTypeSettings> fileTypeSettings, ICloudProjectFileTypeSettingsLoader cloudProjectFileTypeSettingsLoader)
        {
            _project = project;
            _fileTypeSettings = fileTypeSettings;
            _cloudProjectFileTypeSettingsLoader = cloudProjectFileTypeSettingsLoader;
        }

        public void MapProjectSettings()
        {
            // The collection is copied into a list before it is passed on. A null collection is
            // passed as null, not as an empty list, so the loader decides what missing file type
            // settings mean.
            _cloudProjectFileTypeSettingsLoader.LoadFileTypeSettings(_project, _fileTypeSettings?.ToList());
        }
    }
}
