/*
 * Exception type with the standard four constructors, all passing straight to Exception, so it
 * carries no data beyond message and inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
	[Serializable]
	public class BeGlobalUnavailableException : Exception
	{
		public BeGlobalUnavailableException()
		{ }

		public BeGlobalUnavailableException(string message) : base(message)
		{ }

		public BeGlobalUnavailableException(string message, Exception inner) : base(message, inner)
		{ }

		protected BeGlobalUnavailableException(SerializationInfo info, StreamingContext context) : base(info, context)
		{ }
	}
}
