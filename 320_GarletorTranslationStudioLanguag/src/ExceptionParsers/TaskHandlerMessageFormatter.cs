/*
 * Builds the user-facing message for a failed task action. The message text is the cloud error's
 * message. The title starts as the general task error for the resource. When the action is Accept
 * or Reject, it is replaced by that action's variant, which also includes the language.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.TranslationStudio.Common.Files.TaskActionDialog;

namespace Garletor.TranslationStudio.LanguageCloud.ExceptionParsers
{
	public static class TaskHandlerMessageFormatter
	{
		public static LanguageCloudExceptionMessage GetMessage(CloudError cloudError, TaskAction taskAction,
			string resourceName, string language)
		{
			var languageCloudExceptionMessage = new LanguageCloudExceptionMessage
			{
				Title = string.Format(StringResources.GeneralTaskError_Title, resourceName),
				Message = cloudError.Message
			};

			if (taskAction == TaskAction.Accept)
			{
				languageCloudExceptionMessage.Title = string.Format(StringResources.AcceptTaskError_Title, resourceName, language);
			}

			if (taskAction == TaskAction.Reject)
			{
				languageCloudExceptionMessage.Title = string.Format(StringResources.RejectTaskError_Title, resourceName, language);
			}

			return languageCloudExceptionMessage;
		}
	}
}
