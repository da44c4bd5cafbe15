/*
 * Turns a cloud error code into a user-facing feedback message, and each possible message ends
 * with the hint to check the application logs.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;

namespace Garletor.BestMatchService.TranslationProvider.Helpers
{
    public static class FeedbackExceptionMessageFormatter
    {
        public static string GetMessage(CloudError cloudError)
        {
            var message = StringResources.FeedbackException_GeneralErrorMessage + " " + StringResources.CheckApplicationLogs;

            // Only three codes get a specific message. Any other code, including a null code,
            // keeps the general message set above, because the switch has no default branch.
            switch (cloudError.Code)
            {
                case "ErrorCodeNotFound":
                    message = StringResources.FeedbackException_NotFoundMessage + " " + StringResources.CheckApplicationLogs;
                    break;
                case "ErrorCodeUnauthorized":
                    message = StringResources.FeedbackException_UnauthorizedMessage + " " + StringResources.CheckApplicationLogs;
                    break;
                case "ErrorCodeValidation":
                    message = StringResources.FeedbackException_ValidationMessage + " " + StringResources.CheckApplicationLogs;
                    break;
            }

            return message;
        }
    }
}
