/*
 * Defines a serializable exception type that adds no members of its own, passing its message,
 * inner exception or serialized data straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.MultiTerm.Desktop.Platform.Logging
{
	[Serializable]
	public class FilteredExceptionMessage : Exception
	{
		#region Constructors

		public FilteredExceptionMessage()
		{
		}

		public FilteredExceptionMessage(string message) : base(message)
		{
		}

		public FilteredExceptionMessage(string message, Exception exception) : base(message, exception)
		{
		}

		/// <summary>
		/// Rebuilds the exception from serialized data, which the Serializable attribute relies on
		/// when the exception is deserialized.
		/// </summary>
		protected FilteredExceptionMessage(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion
	}
}
