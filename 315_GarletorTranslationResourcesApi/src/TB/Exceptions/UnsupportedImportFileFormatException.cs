/*
 * Reports an import given in an unsupported file format, as a FormatException carrying the
 * TerminologyImportType, so callers catching it can learn which format was rejected.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.TranslationResourcesApi.TB.Exceptions
{
	public class UnsupportedImportFileFormatException : FormatException
	{
		public UnsupportedImportFileFormatException(TerminologyImportType terminologyImportType)
		{
			TerminologyImportType = terminologyImportType;
		}

		/// <summary>
		/// Message becomes empty here, unlike the one-argument constructor, which keeps the
		/// FormatException default message.
		/// </summary>
		public UnsupportedImportFileFormatException(TerminologyImportType terminologyImportType, Exception innerException) 
			: base(string.Empty, innerException)
		{
			TerminologyImportType = terminologyImportType;
		}

		public UnsupportedImportFileFormatException(string message, TerminologyImportType terminologyImportType, Exception innerException) 
			: base(message, innerException)
		{
			TerminologyImportType = terminologyImportType;
		}

		protected UnsupportedImportFileFormatException(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{
		}

		/// <summary>
		/// Read-only; it is assigned only by the public constructors.
		/// </summary>
		public TerminologyImportType TerminologyImportType { get; }
	}
}
