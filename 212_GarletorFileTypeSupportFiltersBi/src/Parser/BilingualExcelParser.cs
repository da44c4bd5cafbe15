/*
 * Turns a bilingual workbook into paragraph units for the framework's bilingual output. Settings
 * come from InitializeSettings, the input path and dependency file from SetFileProperties, and the
 * message routes from StartOfInput, and ParseNext relies on all three having run. ParseNext fills
 * the extractors and the parser context from the theme, styles and shared strings, then publishes
 * a RowFound for each row of each sheet. The row processor answers with ParagraphUnitFound
 * messages, which the second route hands to Output as they arrive.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ContentExtractors;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser
{
    /// <summary>
    /// Reads a bilingual workbook in one pass: its theme, styles and shared strings first, then the rows of each
    /// sheet in the workbook's order, each published to the <see cref="RowProcessor"/>; the paragraph units it
    /// makes go to the output.
    /// </summary>
    internal class BilingualExcelParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware
    {
        private readonly IExcelService _excelService;
        private readonly IParserContext _parserContext;
        private readonly IDispatcher _dispatcher;
        private readonly IMessagePublisher _messagePublisher;
        private readonly RowProcessor _rowProcessor;
        private readonly ThemeExtractor _themeExtractor;
        private readonly StylesExtractor _stylesExtractor;
        private readonly StringItemExtractor _stringItemExtractor;
        private readonly StringItemContext _stringItemContext;
        private IFileProperties _fileProperties;

        public const string DependencyFileId = "BilingualExcel.DependencyFileId";

        public BilingualExcelParser(IExcelService excelService, IParserContext parserContext, IDispatcher dispatcher,
            IMessagePublisher messagePublisher, RowProcessor rowProcessor, ThemeExtractor themeExtractor,
            StylesExtractor stylesExtractor, StringItemExtractor stringItemExtractor, StringItemContext stringItemContext)
        {
            _excelService = excelService;
            _parserContext = parserContext;
            _dispatcher = dispatcher;
            _messagePublisher = messagePublisher;
            _rowProcessor = rowProcessor;
            _themeExtractor = themeExtractor;
            _stylesExtractor = stylesExtractor;
            _stringItemExtractor = stringItemExtractor;
            _stringItemContext = stringItemContext;
        }

        public event EventHandler<ProgressEventArgs> Progress;

        public IDocumentProperties DocumentProperties { get; set; }

        public IBilingualContentHandler Output { get; set; }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // Settings are reset to defaults on every call; the bundle's values are applied only
            // when it holds a group for this configuration id, so a null bundle or a missing group
            // leaves the defaults.
            _parserContext.Settings = new CommonSettings();
            if (settingsBundle != null && settingsBundle.ContainsSettingsGroup(configurationId))
            {
                _parserContext.Settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            }
        }

        /// <summary>
        /// The workbook goes with the bilingual document as its dependency file: the writer writes the translations
        /// into a copy of it.
        /// </summary>
        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            var inputFile = properties.FileConversionProperties.InputFilePath;
            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(inputFile);
            dependencyFile.Id = DependencyFileId;
            dependencyFile.OriginalFilePath = inputFile;
            dependencyFile.ExpectedUsage = DependencyFileUsage.Final;
            properties.FileConversionProperties.DependencyFiles.Add(dependencyFile);
        }

        public void StartOfInput()
        {
            // Each call adds handlers instead of replacing them, so a second call would send every
            // row through the processor twice.
            _dispatcher.RegisterRoute<RowFound>(_rowProcessor.Process);
            // Output is read when a message arrives, not here, so it may be set after
            // StartOfInput.
            _dispatcher.RegisterRoute<ParagraphUnitFound>(message => Output.ProcessParagraphUnit(message.ParagraphUnit));
        }

        public void EndOfInput()
        {
        }

        public void Dispose()
        {
        }

        public bool ParseNext()
        {
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(_fileProperties);

            // Needs SetFileProperties to have run first, as _fileProperties is read here.
            _excelService.FilePath = _fileProperties.FileConversionProperties.InputFilePath;
            using (var document = _excelService.OpenSpreadsheetDocument(false))
            {
                var workbookPart = document.WorkbookPart;
                // Each part is optional; a missing one is skipped and its extractor gets nothing.
                if (workbookPart.ThemePart != null)
                {
                    _themeExtractor.ExtractTheme(workbookPart.ThemePart);
                }
                if (workbookPart.WorkbookStylesPart != null)
                {
                    _stylesExtractor.ExtractStyles(workbookPart.WorkbookStylesPart);
                }
                if (workbookPart.SharedStringTablePart != null)
                {
                    _stringItemExtractor.ExtractStringItems(workbookPart.SharedStringTablePart);
                    // Copied into the parser context so that the row processor can resolve the
                    // shared-string indices of cells.
                    _parserContext.StoreStringItems(_stringItemContext.StringItems);
                }

                var sheets = workbookPart.Workbook.Sheets.Elements<Sheet>().ToList();
                for (var index = 0; index < sheets.Count; index++)
                {
                    var sheet = sheets[index];
                    // Set before the sheet's rows are published so that the first unit made from
                    // them carries the sheet id; the row processor clears it, and a sheet yielding
                    // no unit leaves it to be overwritten by the next sheet.
                    _parserContext.PendingSheetId = sheet.Id;
                    var worksheetPart = (WorksheetPart)workbookPart.GetPartById(sheet.Id);
                    foreach (var row in worksheetPart.Worksheet.Descendants<Row>())
                    {
                        _messagePublisher.Publish(new RowFound(row));
                    }
                    // Progress after each sheet as a whole percentage: with three sheets, 33, 66
                    // and 100. With no sheets the loop never runs, so there is no division by
                    // zero.
                    Progress?.Invoke(this, new ProgressEventArgs((byte)((index + 1) * 100 / sheets.Count)));
                }
            }

            Output.FileComplete();
            Output.Complete();
            // False tells the caller there is nothing more to parse: one call handles the whole
            // workbook.
            return false;
        }
    }
}
