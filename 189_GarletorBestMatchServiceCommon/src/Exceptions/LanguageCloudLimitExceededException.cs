/*
 * LanguageCloudException with the code "limit.exceeded", distinct from "limit.reached"; the
 * parameterless form uses empty message texts.
 */
namespace Garletor.BestMatchService.Common.Exceptions
{
    public class LanguageCloudLimitExceededException : LanguageCloudException
    {
        public LanguageCloudLimitExceededException() : this(string.Empty, string.Empty)
        {      
        }

        public LanguageCloudLimitExceededException(string errorMessage, string message) : base("limit.exceeded", errorMessage, message)
        {
        }
    }
}
