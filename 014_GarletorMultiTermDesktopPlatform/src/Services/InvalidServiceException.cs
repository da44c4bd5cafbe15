using System;
using System.Runtime.Serialization;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// Provides the exception thrown when the service does not match the expected type.
	/// </summary>
	[Serializable]
	public class InvalidServiceException : StudioException
	{
		/// <summary>
		/// Initializes an instance of the <see cref="InvalidServiceException"/> class.
		/// </summary>
		public InvalidServiceException()
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="InvalidServiceException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		public InvalidServiceException( String message )
			: base( message )
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="InvalidServiceException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		/// <param name="exception">The exception that occurred.</param>
		public InvalidServiceException( String message, Exception exception )
			: base( message, exception )
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="InvalidServiceException"/> class.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected InvalidServiceException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
	}
}
