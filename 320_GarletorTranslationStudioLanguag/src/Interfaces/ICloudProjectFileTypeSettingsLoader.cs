/*
 * Applies a list of file type settings to a project synchronously, returning nothing.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ICloudProjectFileTypeSettingsLoader
    {
        void LoadFileTypeSettings(IProject project, List<FileTypeSettings> fileTypeSettings);
    }
}
