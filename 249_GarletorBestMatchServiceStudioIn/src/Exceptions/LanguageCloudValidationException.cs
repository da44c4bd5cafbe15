/*
 * A LanguageCloudException fixed to the VALIDATION_EXCEPTION code, carrying the service's message
 * and the user's.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions
{
    public class LanguageCloudValidationException : LanguageCloudException
    {
        public LanguageCloudValidationException(string errorMessage, string message) : base("VALIDATION_EXCEPTION", errorMessage, message)
        {
        }
    }
}
