/*
 * Drives the whole spreadsheet parse as one fixed sequence of calls on injected collaborators.
 * Parse first resets progress tracking and loads the part paths from the archive. It then reads
 * document properties, locates the workbook and its relationships, and processes the workbook,
 * theme, styles and shared strings before the worksheets. The class holds no state beyond its
 * collaborators, and each step runs only after all earlier ones have returned.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Archive
{
    internal class ArchiveParser
    {
        private readonly ArchivePartPathsIdentifierParser _archivePartPathsIdentifier;
        private readonly XlsxDocumentPropertiesParser _xlsxDocumentPropertiesParser;
        private readonly WorkbookRelationshipsIdentifier _workbookRelationshipsIdentifier;
        private readonly WorkbookPathIdentifier _workbookPathIdentifier;
        private readonly WorkbookParser _workbookParser;
        private readonly ThemeParser _themeParser;
        private readonly StylesParser _stylesParser;
        private readonly SharedStringsParser _sharedStringsParser;
        private readonly WorksheetsParser _worksheetsParser;
        private readonly ProgressTracker _progressTracker;

        /// <summary>
        /// All ten collaborators arrive through the constructor and are stored unchanged. None is
        /// created or checked here, so a null argument only surfaces when Parse reaches the call
        /// that uses it.
        /// </summary>
        public ArchiveParser(ArchivePartPathsIdentifierParser archivePartPathsIdentifier,
            XlsxDocumentPropertiesParser xlsxDocumentPropertiesParser,
            WorkbookRelationshipsIdentifier workbookRelationshipsIdentifier,
            WorkbookPathIdentifier workbookPathIdentifier,
            WorkbookParser workbookParser,
            ThemeParser themeParser,
            StylesParser stylesParser,
            SharedStringsParser sharedStringsParser,
            WorksheetsParser worksheetsParser,
            ProgressTracker progressTracker)
        {
            _archivePartPathsIdentifier = archivePartPathsIdentifier;
            _xlsxDocumentPropertiesParser = xlsxDocumentPropertiesParser;
            _workbookRelationshipsIdentifier = workbookRelationshipsIdentifier;
            _workbookPathIdentifier = workbookPathIdentifier;
            _workbookParser = workbookParser;
            _themeParser = themeParser;
            _stylesParser = stylesParser;
            _sharedStringsParser = sharedStringsParser;
            _worksheetsParser = worksheetsParser;
            _progressTracker = progressTracker;
        }
        
        
        /// <summary>
        /// Two dispatch configurations are taken. preReadConfiguration goes only to the sheet
        /// pre-read, while dispatcherConfiguration goes to the workbook, shared strings and final
        /// worksheet passes; theme and styles processing take neither.
        /// </summary>
        public void Parse(string archivePath,
            IDispatcherConfiguration dispatcherConfiguration,
            IDispatcherConfiguration preReadConfiguration)
        {
            // Progress tracking is initialised before anything reads the archive. The part paths
            // are loaded next, so the theme, styles, shared strings, property and person paths are
            // stored in their context objects before any later parser runs.
            _progressTracker.Initialize();
            _archivePartPathsIdentifier.LoadData(archivePath);

            // store relevant document properties
            _xlsxDocumentPropertiesParser.ParseProperties();
            
            // store relevant parts from the manifest
            _workbookPathIdentifier.LoadData(archivePath);
            _workbookRelationshipsIdentifier.LoadWorkbookRelationships();
            
            // parsing
            _workbookParser.Process(dispatcherConfiguration);
            _themeParser.Process();
            _stylesParser.Process();
            _sharedStringsParser.Process(dispatcherConfiguration);
            
            // pre reading of sheets first and side effects that will be leveraged when the worksheet entities are dispatched
            _worksheetsParser.PreReadSheets(preReadConfiguration);
            _worksheetsParser.Process(dispatcherConfiguration);
        }
    }
}
