/*
 * FormatException raised for an export file format that is not supported, so handlers catching
 * FormatException also catch it. TerminologyExportType has no setter and is set by every
 * constructor; the overload with an inner exception but no message passes an empty string.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core.Exceptions
{
    [Serializable]
    public class UnsupportedExportFileFormatException : FormatException
    {
        public TerminologyExportType TerminologyExportType { get; }

        public UnsupportedExportFileFormatException(TerminologyExportType terminologyExportType)
        {
            TerminologyExportType = terminologyExportType;
        }

        public UnsupportedExportFileFormatException(TerminologyExportType terminologyExportType, Exception innerException) : base(string.Empty, innerException)
        {
            TerminologyExportType = terminologyExportType;
        }

        public UnsupportedExportFileFormatException(string message, TerminologyExportType terminologyExportType, Exception innerException) : base(message, innerException)
        {
            TerminologyExportType = terminologyExportType;
        }
    }
}
