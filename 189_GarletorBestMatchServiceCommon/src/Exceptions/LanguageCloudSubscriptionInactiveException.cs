/*
 * LanguageCloudException with the code "inactive.subscription"; the parameterless form leaves both
 * message texts empty.
 */
namespace Garletor.BestMatchService.Common.Exceptions
{
    public class LanguageCloudSubscriptionInactiveException : LanguageCloudException
    {
        public LanguageCloudSubscriptionInactiveException() : this(string.Empty, string.Empty)
        {
        }

        public LanguageCloudSubscriptionInactiveException(string errorMessage, string message) : base("inactive.subscription", errorMessage, message)
        {
        }
    }
}
