using System;
using System.Runtime.Serialization;

namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// The exception that is thrown when trying to resolve a service that is not registered.
	/// </summary>
	[Serializable]
	public class InvalidServiceException : StudioException
	{
		/// <summary>
		/// Initializes a new instance of the InvalidServiceException class.
		/// </summary>
		public InvalidServiceException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the InvalidServiceException class with a specified error message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public InvalidServiceException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the InvalidServiceException class with a specified error message and inner exception.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="exception">The inner exception.</param>
		public InvalidServiceException(string message, Exception exception)
			: base(message, exception)
		{
		}

		/// <summary>
		/// Initializes a new instance of the InvalidServiceException class with serialized data.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		protected InvalidServiceException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
