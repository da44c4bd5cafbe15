/*
 * Passes percentage reports to the NotifyProgress callback, which must be set before the first
 * report that qualifies.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Json.Infrastructure
{
    internal class ProgressNotifier
    {
        public Action<byte> NotifyProgress { private get; set; }

        private int _lastProgress;

        public void ReportProgress(byte percentCompleted)
        {
            // Only values strictly above the last forwarded one and below 100 pass. For example,
            // the reports 0, 5, 5, 3, 7, 100 forward just 5 and 7.
            if (percentCompleted <= _lastProgress || percentCompleted >= 100)
            {
                return;
            }

            NotifyProgress(percentCompleted);
            _lastProgress = percentCompleted;
        }
    }
}
