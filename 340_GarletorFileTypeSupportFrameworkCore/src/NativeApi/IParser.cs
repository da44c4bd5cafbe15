using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Reads its input step by step.
    /// </summary>
    public interface IParser : IDisposable
    {
        /// <summary>
        /// Parses the next piece of input; returns false when all input is parsed.
        /// </summary>
        bool ParseNext();

        event EventHandler<ProgressEventArgs> Progress;
    }
}
