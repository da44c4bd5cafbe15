using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Base for native parsers: the first <see cref="ParseNext"/> calls <see cref="BeforeParsing"/>, each call
    /// <see cref="DuringParsing"/> until it returns false, and the last one <see cref="AfterParsing"/>.
    /// </summary>
    public abstract class AbstractNativeFileParser : AbstractNativeFileTypeComponent, INativeFileParser
    {
        private bool _started;
        private bool _finished;

        public event EventHandler<ProgressEventArgs> Progress;

        public virtual INativeExtractionContentHandler Output { get; set; }

        public bool ParseNext()
        {
            if (_finished)
            {
                return false;
            }
            if (!_started)
            {
                _started = true;
                BeforeParsing();
            }
            var more = DuringParsing();
            if (!more)
            {
                _finished = true;
                AfterParsing();
            }
            return more;
        }

        /// <summary>
        /// Called once before the first parsing step.
        /// </summary>
        protected virtual void BeforeParsing()
        {
        }

        /// <summary>
        /// Parses one step; returns true while there is more to parse.
        /// </summary>
        protected abstract bool DuringParsing();

        /// <summary>
        /// Called once after the last parsing step.
        /// </summary>
        protected virtual void AfterParsing()
        {
        }

        protected virtual void OnProgress(byte percent)
        {
            Progress?.Invoke(this, new ProgressEventArgs(percent));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
