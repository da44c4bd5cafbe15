using Garletor.Platform.Interfaces.ExceptionHandling;
using System;

namespace Garletor.Desktop.Platform.Implementation.Exceptions
{
	class InvalidUseOfEncryptedFileExceptionFilter : IExceptionDisplayFilter
	{
		/// <summary>
		/// Returning null passes the exception on; only this one type is shown as a high-priority
		/// message.
		/// </summary>
		public ExceptionDisplayInfo GetExceptionInfo(Exception ex)
		{
			var type = ex.GetType();

			// Matched by full type name, so no reference to the exception's assembly is needed.
			if (type.FullName != "Garletor.TranslationStudio.Secure.Exceptions.InvalidUseOfEncryptedFileException")
			{
				//Not our exception type
				return null;
			}

			//Nicely show the message to the user.
			return new ExceptionDisplayInfo(ex.Message, DisplayMessageType.HighPriority);
		}
	}
}
