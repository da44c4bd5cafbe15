/*
 * FormatException raised for an import file format that is not supported, so handlers catching
 * FormatException also catch it. TerminologyImportType has no setter and is set by every
 * constructor; the overload with an inner exception but no message passes an empty string.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core.Exceptions
{
    [Serializable]
    public class UnsupportedImportFileFormatException : FormatException
    {
        public TerminologyImportType TerminologyImportType { get; }

        public UnsupportedImportFileFormatException(TerminologyImportType terminologyImportType)
        {
            TerminologyImportType = terminologyImportType;
        }

        public UnsupportedImportFileFormatException(TerminologyImportType terminologyImportType, Exception innerException) : base(string.Empty, innerException)
        {
            TerminologyImportType = terminologyImportType;
        }

        public UnsupportedImportFileFormatException(string message, TerminologyImportType terminologyImportType, Exception innerException) : base(message, innerException)
        {
            TerminologyImportType = terminologyImportType;
        }
    }
}
