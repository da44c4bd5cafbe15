using System;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    /// <summary>
    /// Represents a dialog for displaying exceptions
    /// </summary>
    interface IExceptionDialog : IDialog, IDisposable
    {
        /// <summary>
        /// Exception
        /// </summary>
        Exception Exception { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        string Message { get; set;  }
    }
}
