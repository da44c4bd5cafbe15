/*
 * LanguageCloudException with the fixed error code "disabled"; the parameterless form leaves both
 * message texts empty.
 */
namespace Garletor.BestMatchService.Common.Exceptions
{
    public class FeedbackNotSupportedException : LanguageCloudException
    {
        public FeedbackNotSupportedException() : this(string.Empty, string.Empty)
        {
        }

        public FeedbackNotSupportedException(string errorMessage, string message) : base("disabled", errorMessage, message)
        {
        }
    }
}
