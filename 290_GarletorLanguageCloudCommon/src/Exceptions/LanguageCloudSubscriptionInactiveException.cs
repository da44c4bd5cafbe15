/*
 * Exception for an inactive subscription; both constructors set ErrorCode to the
 * inactive-subscription code, and the parameterless one leaves both messages empty.
 */
namespace Garletor.LanguageCloud.Common.Exceptions
{
    public class LanguageCloudSubscriptionInactiveException : LanguageCloudException
    {
        public LanguageCloudSubscriptionInactiveException() : this(string.Empty, string.Empty)
        {
        }

        public LanguageCloudSubscriptionInactiveException(string errorMessage, string message) : base(LanguageCloudDetailCodes.SubscriptionInactive, errorMessage, message)
        {
        }
    }
}
