/*
 * LanguageCloudException with the code "limit.reached"; the parameterless form uses empty error
 * and message texts.
 */
namespace Garletor.BestMatchService.Common.Exceptions
{
    public class LanguageCloudLimitReachedException : LanguageCloudException
    {
        public LanguageCloudLimitReachedException() : this(string.Empty, string.Empty)
        {
        }

        public LanguageCloudLimitReachedException(string errorMessage, string message) : base("limit.reached", errorMessage, message)
        {
        }
    }
}
