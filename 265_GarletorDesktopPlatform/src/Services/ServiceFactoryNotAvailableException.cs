using System;
using System.Runtime.Serialization;

namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// Provides the exception that is thrown when the service factory is not available.
	/// </summary>
	[Serializable]
	public class ServiceFactoryNotAvailableException : StudioException
	{
		/// <summary>
		/// Initializes an instance of the <see cref="ServiceFactoryNotAvailableException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		public ServiceFactoryNotAvailableException( String message )
			: base( message )
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="ServiceFactoryNotAvailableException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		/// <param name="exception">The exception that occurred.</param>
		public ServiceFactoryNotAvailableException( String message, Exception exception )
			: base( message, exception )
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="ServiceFactoryNotAvailableException"/> class.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected ServiceFactoryNotAvailableException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
	}
}
