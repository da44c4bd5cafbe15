using System;

namespace Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs
{
    /// <summary>
    /// Arguments to a error event.
    /// </summary>
    public class ErrorEventArgs : System.EventArgs
    {
        private readonly Exception _exception;
        private bool _handled;

        /// <summary>
        /// Constructs a new Error event argument given the exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public ErrorEventArgs(Exception exception)
        {
            // The exception is stored as given and cannot be replaced, so every handler of one
            // event sees the same instance.
            _exception = exception;
        }

        /// <summary>
        /// Gets the exception of this error event. This is the exception that
        /// has been raised and caught somewhere in the code.
        /// </summary>
        public Exception Exception
        {
            get { return _exception; }
        }

        /// <summary>
        /// Whether or not this error event has been handled. This is a value
        /// which can be set by the user. By default, this value is false.
        /// </summary>
        public bool Handled
        {
            // Handlers share this one instance, so any of them can mark the error handled and
            // later handlers see true.
            get { return _handled; }
            set { _handled = value; }
        }
    }
}
