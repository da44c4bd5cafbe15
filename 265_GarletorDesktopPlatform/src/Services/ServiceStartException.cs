using System;
using System.Runtime.Serialization;

namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// Provides an exception thrown when a service fails to start.
	/// </summary>
	[Serializable]
	public class ServiceStartException : StudioException
	{
		/// <summary>
		/// Initializes an instance of the <see cref="ServiceStartException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		public ServiceStartException( String message )
			: base( message )
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="ServiceStartException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		/// <param name="exception">The exception that occurred.</param>
		public ServiceStartException( String message, Exception exception )
			: base( message, exception )
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="ServiceStartException"/> class.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected ServiceStartException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
	}
}
