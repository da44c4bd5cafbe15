/*
 * Holds the five read-side providers the project wizard uses for customers, folders, file
 * processing configurations, file type settings and project templates, so they can be passed
 * around as one object. Each is set once in the constructor and exposed through a get-only
 * property.
 */
namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
	public class LCDataProviders : ILCDataProviders
	{
		public LCDataProviders(ICustomerProvider customerProvider, IFolderProvider folderProvider, IFileProcessingConfigurationProvider fileProcessingConfigurationProvider, IFileTypeSettingsProvider fileTypeSettingsProvider, IProjectTemplatesProvider projectTemplatesProvider)
		{
			CustomerProvider = customerProvider;
			FolderProvider = folderProvider;
			FileProcessingConfigurationProvider = fileProcessingConfigurationProvider;
			FileTypeSettingsProvider = fileTypeSettingsProvider;
			ProjectTemplatesProvider = projectTemplatesProvider;
		}

		public ICustomerProvider CustomerProvider { get; }
		public IFolderProvider FolderProvider { get; }
		public IFileProcessingConfigurationProvider FileProcessingConfigurationProvider { get; }
		public IFileTypeSettingsProvider FileTypeSettingsProvider { get; }
		public IProjectTemplatesProvider ProjectTemplatesProvider { get; }
	}
}
