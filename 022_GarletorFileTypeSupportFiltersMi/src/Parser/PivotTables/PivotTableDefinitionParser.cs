/*
 * Parses one pivot table definition part by streaming it through the dispatching parser with the
 * definition dispatcher configuration, then reports progress for that file path. A path whose file
 * does not exist is skipped without a parse or a progress report.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    internal class PivotTableDefinitionParser
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly PivotTableDefinitionDispatcherConfiguration _dispatcherConfiguration;
        private readonly ProgressTracker _progressTracker;

        public PivotTableDefinitionParser(IFileService fileService,
                       DispatchingParserService dispatchingParserService,
                       PivotTableDefinitionDispatcherConfiguration dispatcherConfiguration,
                       ProgressTracker progressTracker)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _dispatcherConfiguration = dispatcherConfiguration;
            _progressTracker = progressTracker;
        }

        /// <summary>
        /// The path is used both for the existence check and for opening the stream, so both act on
        /// the same file.
        /// </summary>
        public void Parse(string pivotTableDefinitionFilePath)
        {
            IFileInfo pivotTableDefinitionFileInfo = _fileService.GetFileInfo(pivotTableDefinitionFilePath);
            if (!pivotTableDefinitionFileInfo.Exists)
            {
                return;
            }

            // The parser gets a way to open the stream instead of an open stream; the file is
            // opened only when DispatchingParserService invokes the function.
            Stream OpenPivotTableDefinition() =>
                _fileService.Open(pivotTableDefinitionFilePath);

            _dispatchingParserService.Process(OpenPivotTableDefinition, _dispatcherConfiguration);
            // Progress is reported only after Process returns, so a parse that throws reports
            // nothing for this file.
            _progressTracker.ReportProgressForCurrentFile(pivotTableDefinitionFilePath);
        }
    }
}
