using Garletor.ProjectApi.Server;
using System;
using System.Linq;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard
{
	/// <summary>
	/// Raised when opening a server project fails, carrying a message meant for the user.
	/// </summary>
	internal class OpenServerProjectOperationFailedException : Exception
	{
		public OpenServerProjectOperationFailedException(string message)
			: base(message)
		{
		}

		public static OpenServerProjectOperationFailedException Create(IOpenServerProjectOperation packageOperation, string genericErrorMessage)
		{
			// a single message is more user friendly then the long list of messages returned by result.Messages
			if (packageOperation.Result.ErrorCount == 1)
			{
				return new OpenServerProjectOperationFailedException(packageOperation.Result.Messages.FirstOrDefault(m => m.Level == Garletor.ProjectApi.MessageLevel.Error)?.Message);
			}
			return new OpenServerProjectOperationFailedException(genericErrorMessage);
		}
	}
}
