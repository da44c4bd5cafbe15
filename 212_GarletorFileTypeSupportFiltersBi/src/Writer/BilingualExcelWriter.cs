/*
 * Calls are expected in this order. InitializeSettings puts fresh settings in the writer context.
 * SetOutputProperties stores the output path. SetFileProperties copies and opens the workbook and
 * prepares the excel writer. ProcessParagraphUnit passes units with a target cell on. FileComplete
 * saves and closes the workbook. The open document lives in the writer context, where the cell
 * writers find the cells they fill.
 */
using System.IO;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ContentExtractors;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Writer
{
    /// <summary>
    /// Writes the translated workbook: the original is copied to the output, its theme and styles read, and each
    /// paragraph unit handed to the <see cref="IExcelWriter"/>, whose messages go to the target and comment cell
    /// writers; the workbook is saved when the file is complete.
    /// </summary>
    internal class BilingualExcelWriter : AbstractBilingualFileTypeComponent, IBilingualWriter, ISettingsAware
    {
        private readonly IExcelService _excelService;
        private readonly IWriterContext _writerContext;
        private readonly IExcelWriter _excelWriter;
        private readonly IDispatcher _dispatcher;
        private readonly IMessagePublisher _messagePublisher;
        private readonly TargetCellWriter _targetCellWriter;
        private readonly CommentCellWriter _commentCellWriter;
        private readonly ThemeExtractor _themeExtractor;
        private readonly StylesExtractor _stylesExtractor;
        private INativeOutputFileProperties _outputFileProperties;

        public BilingualExcelWriter(IExcelService excelService, IWriterContext writerContext, IExcelWriter excelWriter,
            IDispatcher dispatcher, IMessagePublisher messagePublisher, TargetCellWriter targetCellWriter,
            CommentCellWriter commentCellWriter, ThemeExtractor themeExtractor, StylesExtractor stylesExtractor)
        {
            _excelService = excelService;
            _writerContext = writerContext;
            _excelWriter = excelWriter;
            _dispatcher = dispatcher;
            _messagePublisher = messagePublisher;
            _targetCellWriter = targetCellWriter;
            _commentCellWriter = commentCellWriter;
            _themeExtractor = themeExtractor;
            _stylesExtractor = stylesExtractor;
            // Both cell writers are routed ParagraphUnitFound messages. Messages the excel writer
            // raises reach the publisher through the Dispatch event subscribed below.
            _dispatcher.RegisterRoute<ParagraphUnitFound>(_targetCellWriter.Write);
            _dispatcher.RegisterRoute<ParagraphUnitFound>(_commentCellWriter.Write);
            _excelWriter.Dispatch += _messagePublisher.Publish;
        }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // A new default object replaces any earlier settings, so nothing carries over between
            // files. It is populated only when the bundle holds this configuration's group.
            // Otherwise it keeps columns A, B and C, with nothing confirmed or locked.
            _writerContext.Settings = new CommonSettings();
            if (settingsBundle != null && settingsBundle.ContainsSettingsGroup(configurationId))
            {
                _writerContext.Settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            }
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            // SetProperties reads the output path from these properties, so this must be called
            // before SetFileProperties.
            _outputFileProperties = properties;
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            var outputFilePath = _outputFileProperties.OutputFilePath;
            // The output begins as a copy of the original, replacing any existing file, and is
            // then edited in place. Cells the writers leave alone keep their content and
            // formatting.
            File.Copy(GetOriginalFilePath(fileInfo.FileConversionProperties), outputFilePath, true);
            _excelService.FilePath = outputFilePath;
            var document = _excelService.OpenSpreadsheetDocument(true);
            // Putting the document in the context makes it reachable to the components that create
            // cells and shared strings.
            _writerContext.Document = document;

            var workbookPart = document.WorkbookPart;
            // A workbook may lack a theme part or a styles part, and each extractor runs only
            // where its part exists.
            if (workbookPart.ThemePart != null)
            {
                _themeExtractor.ExtractTheme(workbookPart.ThemePart);
            }
            if (workbookPart.WorkbookStylesPart != null)
            {
                _stylesExtractor.ExtractStyles(workbookPart.WorkbookStylesPart);
            }

            // This runs last, once the document is in the context and the theme and styles have
            // been read.
            _excelWriter.Initialize();
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Structure units and units without "Target cell" metadata have no cell to write, so
            // they are skipped.
            if (paragraphUnit.IsStructure || !paragraphUnit.DefaultContextContainsMetadata("Target cell"))
            {
                return;
            }
            _excelWriter.Process(paragraphUnit);
        }

        public void FileComplete()
        {
            // The document is null when no file was opened or it was already completed, and then
            // nothing is saved.
            var document = _writerContext.Document;
            if (document == null)
            {
                return;
            }
            // Each worksheet and the shared string table are saved before the package is disposed.
            // This brings the edits the cell writers made in memory into the output file.
            foreach (var worksheetPart in document.WorkbookPart.WorksheetParts)
            {
                worksheetPart.Worksheet.Save();
            }
            document.WorkbookPart.SharedStringTablePart?.SharedStringTable?.Save();
            document.Dispose();
            // Clearing the document keeps Dispose from disposing it a second time.
            _writerContext.Document = null;
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
            // Closes a document left open when FileComplete did not run.
            _writerContext.Document?.Dispose();
        }

        /// <summary>
        /// The workbook the parser read, kept as its dependency file; else the original path.
        /// </summary>
        private static string GetOriginalFilePath(IPersistentFileConversionProperties conversionProperties)
        {
            // The lookup goes in this order: the dependency file's current copy, then its original
            // path, then the conversion's original file. For example, with no dependency
            // registered and the original present, the original path is returned. If none exists,
            // FileNotFoundException is thrown.
            var dependency = conversionProperties.DependencyFiles.FirstOrDefault(file => file.Id == BilingualExcelParser.DependencyFileId);
            if (dependency != null)
            {
                if (dependency.FileExists)
                {
                    return dependency.CurrentFilePath;
                }
                if (File.Exists(dependency.OriginalFilePath))
                {
                    return dependency.OriginalFilePath;
                }
            }
            if (File.Exists(conversionProperties.OriginalFilePath))
            {
                return conversionProperties.OriginalFilePath;
            }
            throw new FileNotFoundException("The original workbook was not found.", conversionProperties.OriginalFilePath);
        }
    }
}
