/*
 * Parses one drawing part, identified by its path. If the file does not exist, it returns without
 * doing anything. Otherwise it runs the dispatching parser over the opened file with the drawing
 * dispatcher configuration, then reports progress for that path.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class DrawingParser
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly DrawingDispatcherConfiguration _dispatcherConfiguration;
        private readonly ProgressTracker _progressTracker;

        public DrawingParser(IFileService fileService,
                             DispatchingParserService dispatchingParserService,
                             DrawingDispatcherConfiguration dispatcherConfiguration,
                             ProgressTracker progressTracker)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _dispatcherConfiguration = dispatcherConfiguration;
            _progressTracker = progressTracker;
        }
        
        public void Parse(string drawingFilePath)
        {
            IFileInfo fileInfo = _fileService.GetFileInfo(drawingFilePath);
            // A missing drawing file returns silently, and no progress is reported for it.
            if (fileInfo.Exists == false)
            {
                return;
            }

            // Opening is passed as a delegate, so the file is opened only when the dispatching
            // service calls it, inside Process.
            _dispatchingParserService.Process(() => _fileService.Open(drawingFilePath), _dispatcherConfiguration);
            
            // Progress is reported only after Process has returned for this file.
            _progressTracker.ReportProgressForCurrentFile(drawingFilePath);
        }
    }
}
