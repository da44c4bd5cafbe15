/*
 * LanguageCloudException with the code "notFound"; the parameterless form leaves both message
 * texts empty.
 */
namespace Garletor.BestMatchService.Common.Exceptions
{
    public class LanguageCloudNoSubscriptionException : LanguageCloudException
    {
        public LanguageCloudNoSubscriptionException() : this(string.Empty, string.Empty)
        {
        }

        public LanguageCloudNoSubscriptionException(string errorMessage, string message) : base("notFound", errorMessage, message)
        {
        }
    }
}
