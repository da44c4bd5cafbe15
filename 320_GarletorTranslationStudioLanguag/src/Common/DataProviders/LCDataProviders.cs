/*
 * Holds the four data providers the project wizard reads from, passed in once and exposed as
 * get-only properties. LCDataProvidersBuilder wires them all to one shared service client.
 */
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;


namespace Garletor.TranslationStudio.LanguageCloud.Common.DataProviders
{
    public class LCDataProviders : ILCDataProviders
    {      
        /// <summary>
        /// Arguments are stored as given, with no null checks made here.
        /// </summary>
        public LCDataProviders(IFolderProvider folderProvider, IFileProcessingConfigurationProvider fileProcessingConfigurationProvider,
            IFileTypeSettingsProvider fileTypeSettingsProvider, IProjectTemplatesProvider projectTemplatesProvider)
        {         
            FolderProvider = folderProvider;
            FileProcessingConfigurationProvider = fileProcessingConfigurationProvider;
            FileTypeSettingsProvider = fileTypeSettingsProvider;
            ProjectTemplatesProvider = projectTemplatesProvider;
        }

        public IFolderProvider FolderProvider { get; }
        public IFileProcessingConfigurationProvider FileProcessingConfigurationProvider { get; }
        public IFileTypeSettingsProvider FileTypeSettingsProvider { get; }
        public IProjectTemplatesProvider ProjectTemplatesProvider { get; }
    }
}
