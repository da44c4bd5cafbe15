/*
 * Builds a title and message for a CloudError. The message is copied from the error. The title
 * starts from a general format and is replaced by a code-specific format for the not-found,
 * forbidden, unauthorized and validation codes.
 */
using System;
using System.Linq;

namespace Garletor.BestMatchService.Common
{
    public static class LanguageCloudExceptionMessageFormatter
    {
        public static LanguageCloudExceptionMessage GetMessage(CloudError cloudError, string context, string resourceName = "")
        {
            if (!string.IsNullOrEmpty(resourceName))
            {
                // A non-empty resource name is wrapped in single quotes, so Alpha becomes 'Alpha';
                // an empty one is inserted as is.
                resourceName = $"'{resourceName}'";
            }
            var result = new LanguageCloudExceptionMessage
            {
                Title = string.Format(StringResources.GeneralErrorMessageTitleFormat, context, resourceName),
                Message = cloudError.Message
            };

            // cloudError.Code must be non-null, since Equals is called on it.
            if (cloudError.Code.Equals("ErrorCodeNotFound"))
            {
                // Upper-cases only the first character, so project becomes Project; context must
                // be non-empty here because First() throws on an empty string.
                context = context.First().ToString().ToUpper() + context.Substring(1);
                result.Title = string.Format(StringResources.ResourceNotFoundMessageTitleFormat, context, resourceName).Replace("  ", " ");
            }
            
            if (cloudError.Code.Equals("ErrorCodeForbidden"))
            {
                result.Title = string.Format(StringResources.AccessForbiddenMessageTitleFormat, context, resourceName);
            }
            
            if (cloudError.Code.Equals("ErrorCodeUnauthorized"))
            {
                result.Title = string.Format(StringResources.AccessUnauthorizedMessageTitleFormat, context, resourceName);
            }

            if (cloudError.Code.Equals("ErrorCodeValidation"))
            {
                result.Title = string.Format(StringResources.ValidationErrorMessageTitleFormat, context, resourceName);
            }

            return result;
        }
    }
}
