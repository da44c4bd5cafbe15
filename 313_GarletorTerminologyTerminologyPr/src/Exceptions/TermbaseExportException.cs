/*
 * Exception for a failed termbase export, recording which TerminologyExportType was attempted. The
 * property has no setter and is set by every constructor; the overload without a message passes an
 * empty string, and the type-only one keeps the base default message.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core.Exceptions
{
    [Serializable]
    public class TermbaseExportException : Exception
    {
        public TerminologyExportType TerminologyExportType { get; }

        public TermbaseExportException(TerminologyExportType terminologyExportType)
        {
            TerminologyExportType = terminologyExportType;
        }

        public TermbaseExportException(TerminologyExportType terminologyExportType, Exception innerException) : base(string.Empty, innerException)
        {
            TerminologyExportType = terminologyExportType;
        }

        public TermbaseExportException(string message, TerminologyExportType terminologyExportType, Exception innerException) : base(message, innerException)
        {
            TerminologyExportType = terminologyExportType;
        }
    }
}
