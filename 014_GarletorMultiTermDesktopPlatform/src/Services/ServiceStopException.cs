using System;
using System.Runtime.Serialization;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// Provides the exception thrown when a service fails to stop.
	/// </summary>
	[Serializable]
	public class ServiceStopException : StudioException
	{
		/// <summary>
		/// Initializes an instance of the <see cref="ServiceStopException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		public ServiceStopException( String message )
			: base( message )
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="ServiceStopException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		/// <param name="exception">The exception that occurred.</param>
		public ServiceStopException( String message, Exception exception )
			: base( message, exception )
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="ServiceStopException"/> class.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected ServiceStopException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
	}
}
