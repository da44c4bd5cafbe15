/*
 * Reports an export requested in an unsupported file format, as a FormatException carrying the
 * requested TerminologyExportType so catch sites can read which format failed.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.TranslationResourcesApi.TB.Exceptions
{
	public class UnsupportedExportFileFormatException : FormatException
	{
		public UnsupportedExportFileFormatException(TerminologyExportType terminologyExportType)
		{
			TerminologyExportType = terminologyExportType;
		}

		/// <summary>
		/// Message becomes empty here, unlike the one-argument constructor, which leaves the
		/// FormatException default message.
		/// </summary>
		public UnsupportedExportFileFormatException(TerminologyExportType terminologyExportType, Exception innerException) 
			: base(string.Empty, innerException)
		{
			TerminologyExportType = terminologyExportType;
		}

		public UnsupportedExportFileFormatException(string message, TerminologyExportType terminologyExportType, Exception innerException) 
			: base(message, innerException)
		{
			TerminologyExportType = terminologyExportType;
		}

		protected UnsupportedExportFileFormatException(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{
		}

		/// <summary>
		/// Read-only; it is set only by the public constructors.
		/// </summary>
		public TerminologyExportType TerminologyExportType { get; }
	}
}
