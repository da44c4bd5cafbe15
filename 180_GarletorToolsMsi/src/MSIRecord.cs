using System;

namespace Garletor.Tools.Msi
{
    /// <summary>
    /// An installer record (e.g. the last error's), released when disposed.
    /// </summary>
    public sealed class MSIRecord : IDisposable
    {
        private readonly API.Handle handle;

        internal MSIRecord(API.Handle handle)
        {
            this.handle = handle;
        }

        /// <summary>
        /// The record's text, formatted by the installer.
        /// </summary>
        /// <exception cref="MSIException">The installer could not format the record.</exception>
        public string Format()
        {
            string text;
            Utility.TranslateError(API.FormatRecord(this.handle, out text));
            return text;
        }

        public void Dispose()
        {
            this.handle.Dispose();
        }
    }
}
