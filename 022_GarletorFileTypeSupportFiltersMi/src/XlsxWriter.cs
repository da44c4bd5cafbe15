/*
 * Writes the translated workbook through the filter's container, driven by the host's calls in
 * order. SetFileProperties builds the container, unpacks the original package found by
 * GetSourceFilePath, makes an empty target folder in the temp directory, sets the writer up, and
 * configures a dispatcher with the writer routes. Each ProcessParagraphUnit publishes a
 * ParagraphUnitFound message to that dispatcher. FileComplete then has the archive writer write
 * the parts into the target folder, packs them into the output file, and removes both folders.
 * Initialize and SetOutputProperties only store what they are given, and Complete, Dispose and
 * GetProposedOutputFileInfo do nothing.
 */
using System;
using System.IO;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Archive;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel
{
    /// <summary>
    /// Writes the translated workbook: the original package (the parser's dependency file) is
    /// unpacked and the writer set up from it (part paths, styles); the paragraph units are handed
    /// to the writer routes as they come, and when the file is complete the parts are written with
    /// the translation into a target folder, which is packed into the output file.
    /// </summary>
    internal sealed class XlsxWriter : AbstractBilingualFileTypeComponent, IBilingualWriter, ISettingsAware
    {
        private readonly Func<Container> _containerFactory;
        private ISettingsBundle _settingsBundle;
        private string _configurationId;
        private IDocumentProperties _documentProperties;
        private INativeOutputFileProperties _outputProperties;
        private IFileProperties _fileProperties;
        /// <summary>
        /// Created in SetFileProperties and closed in FileComplete; ProcessParagraphUnit and
        /// FileComplete rely on it and the dispatcher having been set.
        /// </summary>
        private Container _container;
        private Dispatcher _dispatcher;
        /// <summary>
        /// Holds the extracted original folder and the target folder, which FileComplete writes,
        /// packs and deletes.
        /// </summary>
        private WriterInformation _writerInformation;

        public XlsxWriter() : this(() => BootRegistryExcel.Extend(CoreRegistrar.Configure()))
        {
        }

        public XlsxWriter(Func<Container> containerFactory)
        {
            _containerFactory = containerFactory;
        }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settingsBundle = settingsBundle;
            _configurationId = configurationId;
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputProperties = properties;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
            _documentProperties = documentInfo;
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            // Stored first, because the container's IPersistentFileConversionProperties
            // registration reads this field whenever it is resolved.
            _fileProperties = fileInfo;
            _container = CreateContainer(fileInfo);
            var fileService = _container.Resolve<IFileService>();
            var extractedArchivePath = fileService.ExtractArchive(GetSourceFilePath(fileInfo.FileConversionProperties));
            var targetArchiveFolderPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(targetArchiveFolderPath);
            // Both paths go into WriterInformation, which the archive writer and the part writers
            // read through ExcelWriterContext.
            _writerInformation = new WriterInformation(extractedArchivePath, targetArchiveFolderPath);
            _container.Resolve<SharedContext>().ExtractedArchivePath = extractedArchivePath;
            _container.Resolve<ExcelWriterContext>().WriterInformation = _writerInformation;
            _container.Resolve<WriterSetupService>().Setup(extractedArchivePath);

            // The dispatcher is built only after setup and given the writer routes; a paragraph
            // unit published before SetFileProperties would find it null.
            _dispatcher = new Dispatcher();
            _container.Resolve<ExcelWriterConfiguration>().Configure(_dispatcher);
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _dispatcher.Publish(new ParagraphUnitFound(paragraphUnit));
        }

        public void FileComplete()
        {
            var fileService = _container.Resolve<IFileService>();
            // The folders are deleted and the container closed whether writing succeeds or fails;
            // a failure still reaches the caller.
            try
            {
                var archiveWriter = _container.Resolve<ArchiveWriter>();
                // All parts are written into the target folder first, and only then packed into
                // the output stream.
                archiveWriter.Process(_writerInformation);
                using (var outputStream = fileService.Write(_outputProperties.OutputFilePath))
                {
                    archiveWriter.WriteToStream(_writerInformation, outputStream);
                }
            }
            finally
            {
                fileService.DeleteFolder(_writerInformation.ExtractedArchivePath);
                fileService.DeleteFolder(_writerInformation.TargetArchiveFolderPath);
                _container.Close();
            }
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The filter's container with what this conversion gives: the item factory, the
        /// conversion and output properties, the settings and the languages. The parser's settings
        /// are populated too, as the writer reads the original parts through parser services.
        /// </summary>
        private Container CreateContainer(IFileProperties fileInfo)
        {
            var container = _containerFactory();
            var writerContext = container.Resolve<ExcelWriterContext>();
            var parserContext = container.Resolve<ExcelParserContext>();
            // Both contexts are populated from the same bundle, and only when both the bundle and
            // the configuration id were given.
            if (_settingsBundle != null && _configurationId != null)
            {
                writerContext.Settings.PopulateFromSettingsBundle(_settingsBundle, _configurationId);
                parserContext.Settings.PopulateFromSettingsBundle(_settingsBundle, _configurationId);
            }

            var conversionProperties = fileInfo.FileConversionProperties;
            // The document properties' languages are used when Initialize has supplied them;
            // otherwise the conversion properties' languages are used.
            writerContext.SourceLanguage = _documentProperties?.SourceLanguage ?? conversionProperties.SourceLanguage;
            writerContext.TargetLanguage = _documentProperties?.TargetLanguage ?? conversionProperties.TargetLanguage;
            parserContext.SourceLanguage = writerContext.SourceLanguage;

            container.Register(c => new GarletorFrameworkService(ItemFactory)).AsSingleInstance();
            container.Register<IPersistentFileConversionProperties>(c => _fileProperties.FileConversionProperties);
            // Registered as a function so the output properties are read when it is called, not
            // when the container is made.
            container.Register<Func<INativeOutputFileProperties>>(c => () => _outputProperties);
            container.Register<ICommonSettingsProvider>(c => new ExcelCommonSettingsProvider(writerContext.Settings.CommonSettings));
            container.Register<Func<FontMappingSettings>>(c => () => writerContext.Settings.FontMappingSettings);
            container.Register(c => new MessageReporterService(MessageReporter, this));
            container.Register<Func<MessageReporterService>>(c => c.Resolve<MessageReporterService>);
            return container;
        }

        /// <summary>
        /// The original workbook: the parser's dependency file where it still is, else the file
        /// the conversion started from.
        /// </summary>
        private static string GetSourceFilePath(IPersistentFileConversionProperties fileProperties)
        {
            // Only dependency files with the filter's id count. For each one, its current copy is
            // taken if it exists, then its original path if that file is on disk; when neither
            // exists the search goes on. After the loop, the conversion's original path is used,
            // or its input path when that is null.
            foreach (var dependencyFile in fileProperties.DependencyFiles)
            {
                if (dependencyFile.Id != XlsxFilterConstants.DependencyFileId)
                {
                    continue;
                }

                if (dependencyFile.FileExists)
                {
                    return dependencyFile.CurrentFilePath;
                }

                if (File.Exists(dependencyFile.OriginalFilePath))
                {
                    return dependencyFile.OriginalFilePath;
                }
            }

            return fileProperties.OriginalFilePath ?? fileProperties.InputFilePath;
        }
    }
}
