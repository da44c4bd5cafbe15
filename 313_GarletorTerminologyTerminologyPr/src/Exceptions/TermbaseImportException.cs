/*
 * Exception for a failed termbase import, recording which TerminologyImportType was attempted. The
 * property has no setter and is set by every constructor; the overload without a message passes an
 * empty string, and the type-only one keeps the base default message.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core.Exceptions
{
    [Serializable]
    public class TermbaseImportException : Exception
    {
        public TerminologyImportType TerminologyImportType { get; }

        public TermbaseImportException(TerminologyImportType terminologyImportType)
        {
            TerminologyImportType = terminologyImportType;
        }

        public TermbaseImportException(TerminologyImportType terminologyImportType, Exception innerException) : base(string.Empty, innerException)
        {
            TerminologyImportType = terminologyImportType;
        }

        public TermbaseImportException(string message, TerminologyImportType terminologyImportType, Exception innerException) : base(message, innerException)
        {
            TerminologyImportType = terminologyImportType;
        }
    }
}
