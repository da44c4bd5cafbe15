using System;
using System.Text;
using SentinelRMSCore.RMSException;

namespace Garletor.Common.Licensing.Provider.SafeNetRMS
{
	/// <summary>
	/// Helper class for Querying for Error/Status message in the Client
	/// </summary>
	static class StatusErrorHelper
	{
		/// <summary>
		/// Retrives an Error/Status message corresponding to the LicensingSystem Status code.
		/// </summary>
		/// <param name="value">Error/Status code</param>
		/// <returns>Status code returned by the licensing system.</returns>
		static private uint LSGetMessage(int lshandle, int value, ref StringBuilder buffer)
		{
			if (buffer == null)
			{
				throw new RMSLicenseCoreException(500, "Error[500]: API called with null value for parameter buffer:LSGetMessage");
			}

			// Declared outside the try so the catch blocks can report the status the licensing
			// call returned instead of falling back to 501.
			uint result = 0;

			try
			{
				uint bufferSize = 1024;
				StringBuilder buf = new StringBuilder(1024);
				result = SentinelRMSCore.Interface.LSAPI.LSGetMessage(0, value, buf, bufferSize);
				// The caller's builder is replaced through ref, not filled in.
				buffer = buf;

				if (result == 0xC8001009)
				{
					buffer = new StringBuilder("bufferSize is 0. Cannot print the error message.");
				}
				// Any nonzero status throws, so a normal return is always 0.
				if (result != 0)
				{
					throw new RMSLicenseCoreException(result, buffer.ToString());
				}
			}
			catch (RMSLicenseCoreException rle)
			{
				// Also catches the throw above; keeps the error code and appends ":LSGetMessage".
				throw new SentinelRMSCore.RMSException.RMSLicenseCoreException(rle.getErrorCode(), rle.getErrorMessage() + ":LSGetMessage");
			}
			catch (Exception exception)
			{
				// Other failures carry the returned status if there was one, otherwise code 501.
				if (result != 0)
				{
					throw new SentinelRMSCore.RMSException.RMSLicenseCoreException(result, exception.ToString() + ":LSGetMessage");
				}

				throw new SentinelRMSCore.RMSException.RMSLicenseCoreException(501, exception.ToString() + ":LSGetMessage");
			}

			return result;
		}

		/// <summary>
		/// Retrives the Error/Status message corresponding to the License System Status code in String.
		/// </summary>
		/// <param name="status">Error/Status code</param>
		/// <returns>Error/Status Message</returns>
		static public String GetErrorMsgString(uint status)
		{
			return GetErrorMsgString(0, status);
		}

		/// <summary>
		/// Retrives the Error/Status message corresponding to the License System Status code in String.
		/// </summary>
		/// <param name="status">Error/Status code</param>
		/// <returns>Error/Status Message</returns>
		static public String GetErrorMsgString(int lsHandle, uint status)
		{
			StringBuilder errorMsg = new StringBuilder(1024);
			try
			{
				LSGetMessage(lsHandle, (int)status, ref errorMsg);
				return errorMsg.ToString();
			}
			catch (RMSLicenseCoreException rle)
			{
				throw rle;
			}
		}
	}
}
