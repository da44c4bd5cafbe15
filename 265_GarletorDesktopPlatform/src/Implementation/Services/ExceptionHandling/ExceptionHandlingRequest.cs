using System;
using Garletor.Platform.Interfaces.ExceptionHandling;

namespace Garletor.Desktop.Platform.Implementation.Services.ExceptionHandling
{
    /// <summary>
    /// Data passed along the exception handler chain. Any property may be null, and each handler
    /// copes with that.
    /// </summary>
    internal class ExceptionHandlingRequest
    {
        public Exception Exception { get; set; }
        public ExceptionDisplayInfo Info { get; set; }
        public string DedicatedMessage { get; set; }

        /// <summary>The window that owns the message shown, or null for the main window.</summary>
        public System.Windows.Forms.IWin32Window Owner { get; set; }
    }
}
