using System;

namespace Garletor.TranslationResourcesApi.TB.Exceptions
{
    /// <summary>
    /// Termbase import exception.
    /// </summary>
    public class TermbaseImportException : Exception
    {
        /// <summary>
        /// Creates new instace of <see cref="TermbaseImportException"/>.
        /// Termbase import exception, import type specified.
        /// </summary>
        /// <param name="terminologyImportType">Termbase import exception type.</param>
        public TermbaseImportException(TerminologyImportType terminologyImportType)
        {
            // This constructor leaves the message to the base Exception default, so callers should
            // read TerminologyImportType to tell one failure from another.
            TerminologyImportType = terminologyImportType;
        }

        /// <summary>
        /// Creates new instace of <see cref="TermbaseImportException"/>.
        /// Termbase import exception, import type specified.
        /// </summary>
        /// <param name="terminologyImportType">Termbase import exception type.</param>
        /// <param name="innerException">Inner exception details.</param>
        public TermbaseImportException(
            TerminologyImportType terminologyImportType,
            Exception innerException) : base(string.Empty, innerException)
        {
            // The message is passed as an empty string rather than left unset, so Message is empty
            // here instead of the base default text.
            TerminologyImportType = terminologyImportType;
        }

        /// <summary>
        /// Creates new instace of <see cref="TermbaseImportException"/>.
        /// Termbase import exception, exception message specified.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="terminologyImportType">Termbase import exception type.</param>
        /// <param name="innerException">Inner exception details.</param>
        public TermbaseImportException(
            string message,
            TerminologyImportType terminologyImportType,
            Exception innerException) : base(message, innerException)
        {
            // The import type is kept on every constructor, so a handler can always switch on it
            // whatever message was given.
            TerminologyImportType = terminologyImportType;
        }

        /// <summary>
        /// Type of the termbase import
        /// </summary>
        public TerminologyImportType TerminologyImportType { get; }
    }
}
