/*
 * Keeps at most one current term base job. Add flags the previous job as cancelled and starts the
 * new job's Execute asynchronously through the delegate's BeginInvoke. Cancel only sets the flag,
 * which the running job must check for itself.
 */
using System;

namespace Garletor.TranslationStudio.Editor.Terminology
{
    internal class TermBaseJobQueue
    {
        private readonly object _lockObject = new object();
        private ITermBaseJob _job;

        public void Cancel()
        {
            lock (_lockObject)
            {
                if (_job != null)
                {
                    _job.Cancelled = true;
                }
            }
        }

        public void Add(ITermBaseJob job)
        {
            lock (_lockObject)
            {
                if (_job != null)
                {
                    _job.Cancelled = true;
                }
                _job = job;
                var executeDelegate = new Action(_job.Execute);
                executeDelegate.BeginInvoke(null, null);
            }
        }
    }
}
