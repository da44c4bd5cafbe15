/*
 * Groups four providers behind one dependency: file processing configurations, folders, file type
 * settings and project templates.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface ILCDataProviders
    {
        IFileProcessingConfigurationProvider FileProcessingConfigurationProvider { get; }

        IFolderProvider FolderProvider { get; }

        IFileTypeSettingsProvider FileTypeSettingsProvider { get; }

        IProjectTemplatesProvider ProjectTemplatesProvider { get; }
    }
}
