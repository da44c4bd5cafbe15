/*
 * An exception that carries a FaultDescription. Its message is the description's Message. The
 * ErrorCode overloads build the description first and pass it to the description constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// The exception of the language platform; it carries a <see cref="FaultDescription"/>.
	/// </summary>
	[Serializable]
	public class LanguagePlatformException : Exception
	{
		public LanguagePlatformException(FaultDescription description)
			: base(description?.Message)
		{
			Description = description;
		}

		public LanguagePlatformException(FaultDescription description, Exception innerException)
			: base(description?.Message, innerException)
		{
			Description = description;
		}

		public LanguagePlatformException(ErrorCode errorCode)
			: this(new FaultDescription(errorCode))
		{
		}

		public LanguagePlatformException(ErrorCode errorCode, string data)
			: this(new FaultDescription(errorCode, data))
		{
		}

		public LanguagePlatformException(ErrorCode errorCode, FaultStatus status, string data)
			: this(new FaultDescription(errorCode, status, data))
		{
		}

		protected LanguagePlatformException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public FaultDescription Description { get; }

		/// <summary>
		/// With a null description, the code reads as Other rather than throwing.
		/// </summary>
		public ErrorCode ErrorCode => Description?.ErrorCode ?? ErrorCode.Other;
	}
}
