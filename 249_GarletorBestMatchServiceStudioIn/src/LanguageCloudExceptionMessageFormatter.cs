/*
 * Builds a user-facing title and message for a `CloudError`. The message is always the error's own
 * message. The title starts from the general format, and a later check replaces it for the
 * not-found, forbidden, unauthorized and validation codes.
 */
using System.Linq;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public class LanguageCloudExceptionMessage
    {
        public string Title { get; set; }
        public string Message { get; set; }
    }

    public static class LanguageCloudExceptionMessageFormatter
    {
        public static LanguageCloudExceptionMessage GetMessage(CloudError cloudError, string context, string resourceName = "")
        {
            // The name is quoted only when present, so an empty name never becomes a pair of empty
            // quotes in the title.
            if (!string.IsNullOrEmpty(resourceName))
            {
                resourceName = $"'{resourceName}'";
            }

            var message = new LanguageCloudExceptionMessage()
            {
                Title = string.Format(StringResources.GeneralErrorMessageTitleFormat, context, resourceName),
                Message = cloudError.Message
            };

            // Compares with the exact text of `Constants.ErrorCodeNotFound`, case-sensitively.
            if (cloudError.Code.Equals("ErrorCodeNotFound"))
            {
                // Capitalizes only the first character, and only for the not-found title, so
                // "project" becomes "Project".
                context = context.First().ToString().ToUpper() + context.Substring(1);
                // Collapses any double space in the formatted title, such as a gap left when
                // `resourceName` is empty.
                message.Title = string.Format(StringResources.ResourceNotFoundMessageTitleFormat, context, resourceName).Replace(@"  ", @" ");
            }

            if (cloudError.Code.Equals("ErrorCodeForbidden"))
            {
                message.Title = string.Format(StringResources.AccessForbiddenMessageTitleFormat, context, resourceName);
            }

            if (cloudError.Code.Equals("ErrorCodeUnauthorized"))
            {
                message.Title = string.Format(StringResources.AccessUnauthorizedMessageTitleFormat, context, resourceName);
            }

            if (cloudError.Code.Equals("ErrorCodeValidation"))
            {
                message.Title = string.Format(StringResources.ValidationErrorMessageTitleFormat, context, resourceName);
            }

            return message;
        }
    }
}
