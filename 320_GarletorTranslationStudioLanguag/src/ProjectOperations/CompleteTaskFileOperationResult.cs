/*
 * Immutable result of a task file operation: a message plus a flag saying whether it is meant as a
 * notification.
 */
namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
	public class CompleteTaskFileOperationResult
	{
		public CompleteTaskFileOperationResult(string messageResult, bool isNotificationMessage)
		{
			MessageResult = messageResult;
			IsNotificationMessage = isNotificationMessage;
		}

		public bool IsNotificationMessage { get; private set; }

		public string MessageResult { get; private set; }
	}
}
