/*
 * Exception type for culture metadata failures, with the standard message, inner-exception and
 * serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.Core.Globalization.CultureMetadataManager
{
	[Serializable]
	public class CultureMetadataException : Exception
	{
		public CultureMetadataException(string msg) : base(msg) { }
		public CultureMetadataException() { }
		public CultureMetadataException(string message, Exception innerException) : base(message, innerException) { }
		protected CultureMetadataException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
