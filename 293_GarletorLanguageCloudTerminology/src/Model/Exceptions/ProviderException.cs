using System;

namespace Garletor.LanguageCloud.TerminologyProvider.Model.Exceptions
{
	/// <summary>
	/// A failure of the cloud terminology provider with the cloud's error code (for example
	/// "insufficient.authorization").
	/// </summary>
	public class ProviderException : Exception
	{
		public ProviderException(string errorCode, string message) : base(message)
		{
			ErrorCode = errorCode;
		}

		public ProviderException(string errorCode, string message, Exception innerException) : base(message, innerException)
		{
			ErrorCode = errorCode;
		}

		public string ErrorCode { get; }
	}
}
