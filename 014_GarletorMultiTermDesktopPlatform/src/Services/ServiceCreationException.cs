using System;
using System.Runtime.Serialization;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// Provides the exception that is thrown when the service cannot be created.
	/// </summary>
	[Serializable]
	public class ServiceCreationException : StudioException
	{
		/// <summary>
		/// Initializes an instance of the <see cref="ServiceCreationException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		public ServiceCreationException( String message )
			: base( message )
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="ServiceCreationException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the exception.</param>
		/// <param name="exception">The inner exception.</param>
		public ServiceCreationException( String message, Exception exception )
			: base( message, exception )
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="ServiceCreationException"/> class.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected ServiceCreationException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
	}
}
