using System;
using System.Runtime.Serialization;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Generic exception for the Studio platform.
	/// </summary>
	[Serializable]
	public class StudioException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StudioException"/> class.
		/// </summary>
		public StudioException() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="StudioException"/> class.
		/// </summary>
		/// <param name="message">The error message.</param>
		public StudioException( string message ) : base( message ) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="StudioException"/> class.
		/// </summary>
		/// <param name="message">The error message.</param>
		/// <param name="exception">An exception.</param>
		public StudioException( string message, Exception exception ) : base( message, exception ) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="StudioException"/> class.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
		protected StudioException( SerializationInfo info, StreamingContext context )
			: base( info, context ) {}
	}
}
