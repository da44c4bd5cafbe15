using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Base for bilingual parsers: keeps the output and the document properties and reports progress.
    /// </summary>
    public abstract class AbstractBilingualParser : AbstractBilingualFileTypeComponent, IBilingualParser
    {
        public event EventHandler<ProgressEventArgs> Progress;

        public virtual IDocumentProperties DocumentProperties { get; set; }

        public virtual IBilingualContentHandler Output { get; set; }

        /// <summary>
        /// Parses the next piece of input and hands it to the output; returns false when all input is parsed.
        /// </summary>
        public abstract bool ParseNext();

        protected virtual void OnProgress(byte percent)
        {
            Progress?.Invoke(this, new ProgressEventArgs(percent));
        }

        public virtual void Dispose()
        {
        }
    }
}
