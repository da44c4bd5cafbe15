/*
 * Parses one slicer file by running the dispatching parser with the slicers dispatcher
 * configuration, then reports progress for that file. If the file does not exist, it returns
 * without parsing or reporting anything. SlicerRelationRoute calls this after it has stored the
 * slicer's relative path.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
    internal class SlicersParser
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;
        private readonly SlicersDispatcherConfiguration _dispatcherConfiguration;
        private readonly ProgressTracker _progressTracker;

        public SlicersParser(IFileService fileService,
            DispatchingParserService dispatchingParserService,
            SlicersDispatcherConfiguration dispatcherConfiguration, 
            ProgressTracker progressTracker)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
            _dispatcherConfiguration = dispatcherConfiguration;
            _progressTracker = progressTracker;
        }

        public void Parse(string slicersFilePath)
        {
            IFileInfo fileInfo = _fileService.GetFileInfo(slicersFilePath);
            if (!fileInfo.Exists)
            {
                return;
            }

            // The stream is passed as a factory, so the parsing service opens the file itself.
            // Each call to the factory opens it again.
            Stream DataStreamFactory()
            {
                return _fileService.Open(slicersFilePath);
            }

            _dispatchingParserService.Process(DataStreamFactory, _dispatcherConfiguration);
            // Progress is reported only after processing returns.
            _progressTracker.ReportProgressForCurrentFile(slicersFilePath);
        }
    }
}
