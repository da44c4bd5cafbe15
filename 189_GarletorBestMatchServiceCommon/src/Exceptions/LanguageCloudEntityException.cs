/*
 * LanguageCloudException whose error code is supplied by the caller rather than fixed.
 */
namespace Garletor.BestMatchService.Common.Exceptions
{
    public class LanguageCloudEntityException : LanguageCloudException
    {
        public LanguageCloudEntityException(string errorCode, string errorMessage, string message) : base(errorCode, errorMessage, message)
        {
        }
    }
}
