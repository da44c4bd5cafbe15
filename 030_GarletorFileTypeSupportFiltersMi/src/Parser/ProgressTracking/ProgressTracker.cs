using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking
{
    /// <summary>
    /// Reports the progress of a package's parsing as the share of the unpacked package's bytes in
    /// the parts parsed so far; each part counts once.
    /// </summary>
    internal class ProgressTracker
    {
        private readonly SharedContext _sharedContext;
        private readonly IProgressReporter _progressReporter;
        private readonly IFileService _fileService;
        private long _totalSize;
        private long _processedSize;
        private byte _lastReported;

        public ProgressTracker(SharedContext sharedContext, IProgressReporter progressReporter, IFileService fileService)
        {
            _sharedContext = sharedContext;
            _progressReporter = progressReporter;
            _fileService = fileService;
        }

        /// <summary>
        /// Starts over for the package unpacked at the shared context's path.
        /// </summary>
        public virtual void Initialize()
        {
            _processedSize = 0;
            _lastReported = 0;
            var archivePath = _sharedContext.ExtractedArchivePath;
            _totalSize = string.IsNullOrEmpty(archivePath) || !Directory.Exists(archivePath)
                ? 0
                : _fileService.GetDirectoryInfo(archivePath).DetermineTotalSize(directory => true, file => true);
        }

        /// <summary>
        /// Counts the part just parsed and reports the progress when it grew.
        /// </summary>
        public virtual void ReportProgressForCurrentFile(string filePath)
        {
            if (_totalSize <= 0 || string.IsNullOrEmpty(filePath))
            {
                return;
            }

            var fileInfo = _fileService.GetFileInfo(filePath);
            if (!fileInfo.Exists)
            {
                return;
            }

            _processedSize = Math.Min(_totalSize, _processedSize + fileInfo.Length);
            var percent = (byte)(_processedSize * 100 / _totalSize);
            if (percent > _lastReported)
            {
                _lastReported = percent;
                _progressReporter.MarkProgress(percent);
            }
        }
    }
}
