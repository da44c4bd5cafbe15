/*
 * Reports progress on a 0–100 scale in two phases. Parsing maps bytes read onto 0–30, and
 * processing maps processed objects against TextRectanglesCount onto 30–100. FileSize must be set
 * before parsing progress is reported, and TextRectanglesCount before processing progress. Only
 * values higher than the last one reported are passed on.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser;
using System;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser
{
    internal class ProgressReportingService
    {
        private readonly IProgressReporter _progressReporter;
        //progress bar max value is 30 for parsing, because it has to be estimated :(
        private const int ParsingImpact = 30;
        private const int ProcessingImpact = 70;
        private int _objectsProcessed;

        public long FileSize { get; set; }
        public int TextRectanglesCount { get; set; }
        /// <summary>
        /// Starting at 1 means progress values of 0 and 1 are never reported.
        /// </summary>
        private byte _lastProgressReported = 1;

        public ProgressReportingService(IProgressReporter progressReporter)
        {
            _progressReporter = progressReporter;
            _objectsProcessed = 0;
            TextRectanglesCount = 0;
        }

        public void MarkProgressOnParsing(long bytesRead)
        {
            // For example, 500 of 1000 bytes gives 500 * 30 / 1000 = 15. A FileSize of 0 makes
            // this long division throw.
            long progressCalculated = bytesRead * ParsingImpact / FileSize;
            MarkProgress(Convert.ToByte(progressCalculated));
        }

        public void IncrementProgressOnProcessing()
        {
            _objectsProcessed++;
            // The object is still counted, but with no rectangle count there is no scale to report
            // against.
            if (TextRectanglesCount == 0)
                return;

            // For example, 5 of 10 rectangles gives 5 * 70 / 10 + 30 = 65.
            int progressCalculated = _objectsProcessed * ProcessingImpact / TextRectanglesCount + ParsingImpact;
            MarkProgress(Convert.ToByte(progressCalculated));
        }

        private void MarkProgress(byte progress)
        {
            // Equal or lower values are dropped, so the reported progress never goes backwards.
            if (_lastProgressReported >= progress)
                return;

            _progressReporter.MarkProgress(progress);
            _lastProgressReported = progress;
        }
    }
}
