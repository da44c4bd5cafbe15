// Stand-in for SentinelRMSCore.RMSException.RMSLicenseCoreException: a Sentinel RMS client error with its status code.
using System;

namespace SentinelRMSCore.RMSException
{
	public class RMSLicenseCoreException : Exception
	{
		private readonly uint _errorCode;
		private readonly string _errorMessage;

		public RMSLicenseCoreException(uint errorCode, string errorMessage)
			: base(errorMessage)
		{
			_errorCode = errorCode;
			_errorMessage = errorMessage;
		}

		public uint getErrorCode()
		{
			return _errorCode;
		}

		public string getErrorMessage()
		{
			return _errorMessage;
		}
	}
}
