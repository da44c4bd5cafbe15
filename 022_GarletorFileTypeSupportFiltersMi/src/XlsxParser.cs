/*
 * Reads a .xlsx workbook into bilingual content through the filter's container, in a single
 * ParseNext call. The host first hands over settings and file properties. SetFileProperties also
 * records the input file as a dependency file under the filter's id, which XlsxWriter later looks
 * up to find the original package. ParseNext builds a fresh container with this conversion's
 * services, unpacks the input, and lets the archive parser read it with the parser and pre-read
 * configurations. It then tells the output handler that the file and the content are complete.
 * Progress is reported as 0 at the start of input and 100 at the end.
 */
using System;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.QuickTags;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel
{
    /// <summary>
    /// Reads a workbook (.xlsx) into bilingual content: the package is unpacked to a folder of its
    /// own, its parts are read in one ParseNext call by the filter's container (a pre-read of the
    /// sheets, then the sheets with their cells, comments, drawings and tables), and the folder
    /// is removed. The input file is kept as a dependency file, from which the writer builds the
    /// translated workbook.
    /// </summary>
    internal sealed class XlsxParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware,
        IProgressReporter
    {
        private readonly Func<Container> _containerFactory;
        private ISettingsBundle _settingsBundle;
        private string _configurationId;
        private IFileProperties _fileProperties;

        /// <summary>
        /// The default container is the core registrations extended by the Excel ones; the other
        /// constructor accepts any container factory.
        /// </summary>
        public XlsxParser() : this(() => BootRegistryExcel.Extend(CoreRegistrar.Configure()))
        {
        }

        public XlsxParser(Func<Container> containerFactory)
        {
            _containerFactory = containerFactory;
        }

        public event EventHandler<ProgressEventArgs> Progress;

        public IDocumentProperties DocumentProperties { get; set; }

        public IBilingualContentHandler Output { get; set; }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settingsBundle = settingsBundle;
            _configurationId = configurationId;
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            // Adding the dependency file here puts it into the same file properties that ParseNext
            // later hands to Output.
            AddDependencyFile();
        }

        public void StartOfInput()
        {
            MarkProgress(0);
        }

        public void EndOfInput()
        {
            MarkProgress(100);
        }

        public bool ParseNext()
        {
            // Output receives the document and file properties before any content is read.
            // SetFileProperties must have run by now, since _fileProperties is read here and
            // below.
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(_fileProperties);

            var container = CreateContainer();
            var fileService = container.Resolve<IFileService>();
            var extractedArchivePath = fileService.ExtractArchive(_fileProperties.FileConversionProperties.InputFilePath);
            // The extracted folder is deleted and the container closed whether parsing succeeds or
            // throws. On a throw, FileComplete and Complete are not reached.
            try
            {
                container.Resolve<SharedContext>().ExtractedArchivePath = extractedArchivePath;
                container.Resolve<ArchiveParser>().Parse(extractedArchivePath,
                    container.Resolve<ExcelParserConfiguration>(), container.Resolve<PreReadConfiguration>());
            }
            finally
            {
                fileService.DeleteFolder(extractedArchivePath);
                container.Close();
            }

            Output.FileComplete();
            Output.Complete();
            // The whole workbook is read in this one call.
            return false;
        }

        public void MarkProgress(byte percent)
        {
            // With no subscribers the event is null and nothing is raised.
            Progress?.Invoke(this, new ProgressEventArgs(percent));
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The filter's container with what this conversion gives: the item factory, the content
        /// handler, the conversion properties, the settings and the source language.
        /// </summary>
        private Container CreateContainer()
        {
            var container = _containerFactory();
            var parserContext = container.Resolve<ExcelParserContext>();
            // Settings are populated only when both the bundle and the configuration id were
            // given; otherwise the parser context keeps its settings as the container created
            // them.
            if (_settingsBundle != null && _configurationId != null)
            {
                parserContext.Settings.PopulateFromSettingsBundle(_settingsBundle, _configurationId);
            }

            // The document's source language is used first; the conversion properties' language is
            // used when DocumentProperties or its language is null.
            parserContext.SourceLanguage = DocumentProperties?.SourceLanguage ?? _fileProperties.FileConversionProperties.SourceLanguage;

            container.Register(c => new GarletorFrameworkService(ItemFactory)).AsSingleInstance();
            // Both registrations read Output when they are resolved or called, so a service gets
            // whatever handler Output holds at that time.
            container.Register<Func<IBilingualContentHandler>>(c => () => Output);
            container.Register<IBilingualContentHandler>(c => Output);
            container.Register<IProgressReporter>(c => this);
            container.Register<IPersistentFileConversionProperties>(c => _fileProperties.FileConversionProperties);
            container.Register<ICommonSettingsProvider>(c => new ExcelCommonSettingsProvider(parserContext.Settings.CommonSettings));
            container.Register<Func<FontMappingSettings>>(c => () => parserContext.Settings.FontMappingSettings);
            container.Register(c => new MessageReporterService(MessageReporter, this));
            container.Register<Func<MessageReporterService>>(c => c.Resolve<MessageReporterService>);
            container.Resolve<XlsxQuickTagBuilder>().ItemFactory = ItemFactory;
            return container;
        }

        private void AddDependencyFile()
        {
            var inputFilePath = _fileProperties.FileConversionProperties.InputFilePath;
            // The dependency file points at the input itself and is marked for generation, under
            // the id by which the writer finds the original workbook.
            var dependencyFileProperties = PropertiesFactory.CreateDependencyFileProperties(inputFilePath);
            dependencyFileProperties.Id = XlsxFilterConstants.DependencyFileId;
            dependencyFileProperties.OriginalFilePath = inputFilePath;
            dependencyFileProperties.ExpectedUsage = DependencyFileUsage.Generation;
            _fileProperties.FileConversionProperties.DependencyFiles.Add(dependencyFileProperties);
        }
    }
}
