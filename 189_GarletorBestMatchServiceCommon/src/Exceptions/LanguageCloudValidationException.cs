/*
 * LanguageCloudException fixed to the VALIDATION_EXCEPTION code, with both message texts supplied.
 */
namespace Garletor.BestMatchService.Common.Exceptions
{
    public class LanguageCloudValidationException : LanguageCloudException
    {
        public LanguageCloudValidationException(string errorMessage, string message) : base("VALIDATION_EXCEPTION", errorMessage, message)
        {
        }
    }
}
