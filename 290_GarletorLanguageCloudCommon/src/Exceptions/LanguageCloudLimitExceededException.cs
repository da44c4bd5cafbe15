/*
 * Language Cloud exception whose constructors set ErrorCode to the limit-exceeded code; the
 * parameterless one leaves both messages empty.
 */
namespace Garletor.LanguageCloud.Common.Exceptions
{
    public class LanguageCloudLimitExceededException : LanguageCloudException
    {
        public LanguageCloudLimitExceededException() : this(string.Empty, string.Empty)
        {
        }

        public LanguageCloudLimitExceededException(string errorMessage, string message) : base(LanguageCloudDetailCodes.LimitExceeded, errorMessage, message)
        {
        }
    }
}
