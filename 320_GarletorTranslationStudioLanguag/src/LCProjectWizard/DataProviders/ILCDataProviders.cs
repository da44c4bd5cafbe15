/*
 * Groups the read-side providers for customers, file processing configurations, folders, file type
 * settings and project templates, each exposed as a get-only property.
 */
namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public interface ILCDataProviders
    {
        ICustomerProvider CustomerProvider { get; }

        IFileProcessingConfigurationProvider FileProcessingConfigurationProvider { get; }

        IFolderProvider FolderProvider { get; }

        IFileTypeSettingsProvider FileTypeSettingsProvider { get; }

        IProjectTemplatesProvider ProjectTemplatesProvider { get; }
    }
}
