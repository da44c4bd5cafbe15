/*
 * Builds the exception raised when publishing a project fails, choosing the message from the
 * publish operation's result.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard
{
	using Garletor.ProjectApi;
	using Garletor.ProjectApi.Server;
	using System;
	using System.Linq;

	internal class PublishProjectOperationFailedException : Exception
	{
		public PublishProjectOperationFailedException(string message)
			: base(message)
		{
		}

		public static PublishProjectOperationFailedException Create(IPublishProjectOperation packageOperation, string genericErrorMessage)
		{
			// With exactly one error, that error's text is used; with zero or several errors, the
			// generic message is used. A null text from FirstOrDefault leaves Exception's default
			// message.
			return packageOperation.Result.ErrorCount == 1
				? new PublishProjectOperationFailedException(packageOperation.Result.Messages.FirstOrDefault(m => m.Level == MessageLevel.Error)?.Message)
				: new PublishProjectOperationFailedException(genericErrorMessage);
		}
	}
}
