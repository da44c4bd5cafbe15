/*
 * Converts a count of processed characters into a whole percentage of the estimated total size. It
 * raises the progress event only when that percentage increases and caps the value at 99, so this
 * class never reports 100. The constructor reports 0 once.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services
{
    internal class SubtitlesProgressReporter : ISubtitlesProgressReporter
    {
        private readonly EventHandler<ProgressEventArgs> _progressHandler;
        private readonly long _estimatedTotalsize;
        private int _lastReportedProgress;

        public SubtitlesProgressReporter(
            EventHandler<ProgressEventArgs> progressHandler, 
            long estimatedTotalsize)
        {
            _progressHandler = progressHandler;
            _estimatedTotalsize = estimatedTotalsize;
            // Starting at -1 lets the initial report of 0 pass the comparison.
            _lastReportedProgress = -1;
            
            ReportProgress(0);
        }

        public void ReportNrOfCharactersProcessed(int count)
        {
            ReportProgress(((double)100 * count) / _estimatedTotalsize);
        }

        private void ReportProgress(double value)
        {
            // Example: 1500 of 2000 characters gives 75.0, which truncates to 75. 2100 of 2000
            // gives 105, which is capped to 99.
            var progressValue = Math.Min(Convert.ToByte(Math.Truncate(value)), (byte)99);
            if (progressValue <= _lastReportedProgress)
            {
                return;
            }

            _lastReportedProgress = progressValue;
            _progressHandler?.Invoke(this, new ProgressEventArgs(progressValue));
        }
    }
}
