using System;

namespace Garletor.TranslationResourcesApi.TB.Exceptions
{
    /// <summary>
    /// Termbase export exception.
    /// </summary>
    public class TermbaseExportException : Exception
    {
        /// <summary>
        /// Creates new instace of <see cref="TermbaseExportException"/>.
        /// Termbase export exception, export type specified.
        /// </summary>
        /// <param name="terminologyExportType">Termbase export exception type.</param>
        public TermbaseExportException(TerminologyExportType terminologyExportType)
        {
            // This constructor leaves the message to the base Exception default, so callers should
            // read TerminologyExportType to tell one failure from another.
            TerminologyExportType = terminologyExportType;
        }

        /// <summary>
        /// Creates new instace of <see cref="TermbaseExportException"/>.
        /// Termbase export exception, export type specified.
        /// </summary>
        /// <param name="terminologyExportType">Termbase export exception type.</param>
        /// <param name="innerException">Inner exception details.</param>
        public TermbaseExportException(
            TerminologyExportType terminologyExportType,
            Exception innerException) : base(string.Empty, innerException)
        {
            // The message is passed as an empty string rather than left unset, so Message is empty
            // here instead of the base default text.
            TerminologyExportType = terminologyExportType;
        }

        /// <summary>
        /// Creates new instace of <see cref="TermbaseExportException"/>.
        /// Termbase export exception, exception message specified.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="terminologyExportType">Termbase export exception type.</param>
        /// <param name="innerException">Inner exception details.</param>
        public TermbaseExportException(
            string message,
            TerminologyExportType terminologyExportType,
            Exception innerException) : base(message, innerException)
        {
            // The export type is kept on every constructor, so a handler can always switch on it
            // whatever message was given.
            TerminologyExportType = terminologyExportType;
        }

        /// <summary>
        /// Type of the termbase export
        /// </summary>
        public TerminologyExportType TerminologyExportType { get; }
    }
}
