/*
 * Writes the translated presentation across several host calls that share one container, one
 * dispatcher and one set of folder paths. SetFileProperties builds the container, extracts the
 * original package, creates an empty temporary target folder and wires the writer routes to a
 * dispatcher. Each paragraph unit is then published to those routes, and sub-content streams are
 * stored for the embedded files writer. FileComplete lets the archive writer fill the target
 * folder and pack it into the output file, then deletes both folders and closes the container
 * whether or not writing succeeded. Initialize must come before SetFileProperties for the document
 * languages to be used.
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
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.EmbeddedFiles;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint
{
    /// <summary>
    /// Writes the translated presentation: the original package (the parser's dependency file) is
    /// unpacked, the paragraph units are handed to the writer routes as they come, and when the
    /// file is complete the parts are written with the translation into a target folder, which is
    /// packed into the output file. Translated embedded workbooks come back as sub-content.
    /// </summary>
    internal sealed class PptxWriter : AbstractBilingualFileTypeComponent, IBilingualWriter, ISettingsAware, ISubContentAware
    {
        private readonly Func<Container> _containerFactory;
        private ISettingsBundle _settingsBundle;
        private string _configurationId;
        /// <summary>
        /// Set by Initialize; may be null, in which case the languages come from the conversion
        /// properties.
        /// </summary>
        private IDocumentProperties _documentProperties;
        private INativeOutputFileProperties _outputProperties;
        /// <summary>
        /// These three are created in SetFileProperties and used unchecked by every later call, so
        /// that call must come first.
        /// </summary>
        private Container _container;
        private Dispatcher _dispatcher;
        private WriterInformation _writerInformation;

        public PptxWriter() : this(() => BootRegistryPowerPoint.Extend(CoreRegistrar.Configure()))
        {
        }

        public PptxWriter(Func<Container> containerFactory)
        {
            _containerFactory = containerFactory;
        }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settingsBundle = settingsBundle;
            _configurationId = configurationId;
        }

        /// <summary>
        /// No output file name or location is proposed.
        /// </summary>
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
            _container = CreateContainer(fileInfo);
            var fileService = _container.Resolve<IFileService>();
            // The package extracted here is the original presentation chosen by GetSourceFilePath.
            var extractedArchivePath = fileService.ExtractArchive(GetSourceFilePath(fileInfo.FileConversionProperties));
            // GetRandomFileName only makes a name, so the folder is created on the next line.
            var targetArchiveFolderPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(targetArchiveFolderPath);
            _writerInformation = new WriterInformation(extractedArchivePath, targetArchiveFolderPath);
            _container.Resolve<SharedContext>().ExtractedArchivePath = extractedArchivePath;

            _dispatcher = new Dispatcher();
            new PowerPointWriterConfiguration(_container).Configure(_dispatcher);
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Each unit is handled by the routes as it arrives; nothing is held back in this
            // method.
            _dispatcher.Publish(new ParagraphUnitFound(paragraphUnit));
        }

        public void AddSubContent(Stream subContentStream)
        {
            // Only stored now; the archive writer resolved in FileComplete comes from the same
            // container.
            _container.Resolve<EmbeddedFilesWriterContext>().StoreEmbeddedContentStream(subContentStream);
        }

        public void FileComplete()
        {
            var fileService = _container.Resolve<IFileService>();
            try
            {
                var archiveWriter = _container.Resolve<ArchiveWriter>();
                // The parts are written into the target folder first, then packed into the output
                // stream, which is closed before the folders are deleted.
                archiveWriter.Process(_writerInformation);
                using (var outputStream = fileService.Write(_outputProperties.OutputFilePath))
                {
                    archiveWriter.WriteToStream(_writerInformation, outputStream);
                }
            }
            finally
            {
                // Both folders are removed and the container closed even when writing throws.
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
        /// The filter's container with what this conversion gives: the item factory, the output
        /// properties, the settings and the languages.
        /// </summary>
        private Container CreateContainer(IFileProperties fileInfo)
        {
            // A new container for each file.
            var container = _containerFactory();
            var writerContext = container.Resolve<PowerPointWriterContext>();
            if (_settingsBundle != null && _configurationId != null)
            {
                writerContext.Settings.PopulateFromSettingsBundle(_settingsBundle, _configurationId);
            }

            var conversionProperties = fileInfo.FileConversionProperties;
            // Document properties win over conversion properties, for source and target language
            // alike.
            writerContext.SourceLanguage = _documentProperties?.SourceLanguage ?? conversionProperties.SourceLanguage;
            writerContext.TargetLanguage = _documentProperties?.TargetLanguage ?? conversionProperties.TargetLanguage;

            container.Register(c => new GarletorFrameworkService(ItemFactory)).AsSingleInstance();
            // The function reads the output properties when called, so a later SetOutputProperties
            // is still seen.
            container.Register<Func<INativeOutputFileProperties>>(c => () => _outputProperties);
            container.Register<ICommonSettingsProvider>(c => new PowerPointCommonSettingsProvider(writerContext.Settings.CommonSettings));
            container.Register<Func<FontMappingSettings>>(c => () => writerContext.Settings.FontMappingSettings);
            container.Register(c => new MessageReporterService(MessageReporter, this));
            return container;
        }

        /// <summary>
        /// The original presentation: the parser's dependency file where it still is, else the
        /// file the conversion started from.
        /// </summary>
        private static string GetSourceFilePath(IPersistentFileConversionProperties fileProperties)
        {
            // An entry with the parser's id whose file is reachable gives its current path; if
            // not, its original path is used when that file still exists; otherwise the loop goes
            // on to further entries.
            foreach (var dependencyFile in fileProperties.DependencyFiles)
            {
                if (dependencyFile.Id != PptxFilterConstants.DependencyFileId)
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

            // With no usable entry, the conversion's original file path is used, or the input path
            // when that is null.
            return fileProperties.OriginalFilePath ?? fileProperties.InputFilePath;
        }
    }
}
