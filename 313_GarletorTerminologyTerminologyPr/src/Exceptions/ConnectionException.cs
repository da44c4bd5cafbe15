using System;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace Garletor.Terminology.TerminologyProvider.Core.Exceptions
{
	/// <summary>
	/// Describes a connection exception from a termbase.
	/// </summary>
	[Serializable]
	public class ConnectionException : Exception
	{
		/// <summary>
		/// The URI of the termbase attempting to create the connection.
		/// </summary>
		[NotNull]
		public Uri ProviderUri { get; set; }

		/// <summary>
		/// Constructs a <see cref="ConnectionException"/> for a termbase.
		/// </summary>
		/// <param name="providerUri">
		/// The terminology provider trying to make the connection.
		/// </param>
		public ConnectionException([NotNull] Uri providerUri)
		{
			// No message or inner exception is passed, so Message falls back to the base default
			// text.
			ProviderUri = providerUri;
		}

		/// <summary>
		/// Constructs a <see cref="ConnectionException"/> for a termbase.
		/// </summary>
		/// <param name="providerUri">
		/// The terminology provider trying to make the connection.
		/// </param>
		/// <param name="innerException">
		/// The exception that is cause of this exception.
		/// </param>
		public ConnectionException([NotNull] Uri providerUri, Exception innerException)
			: base(string.Empty, innerException)
		{
			// The message is an empty string rather than null, so Message is empty instead of the
			// default text. The cause is conveyed through innerException.
			ProviderUri = providerUri;
		}

		/// <summary>
		/// Constructs a <see cref="ConnectionException"/> for a termbase.
		/// </summary>
		/// <param name="message">
		/// The message with details for why this exception is thrown.
		/// </param>
		/// <param name="providerUri">
		/// The terminology provider trying to make the connection.
		/// </param>
		/// <param name="innerException">
		/// The exception that is cause of this exception.
		/// </param>
		public ConnectionException(string message, [NotNull] Uri providerUri, Exception innerException)
			: base(message, innerException)
		{
			ProviderUri = providerUri;
		}

		/// <summary>
		/// Constructs a <see cref="ConnectionException"/> for a termbase.
		/// </summary>
		/// <remarks>
		/// For serialization purposes only.
		/// </remarks>
		/// <param name="info">
		/// Serialization info.
		/// </param>
		/// <param name="context">
		/// Serialization context.
		/// </param>
		protected ConnectionException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
