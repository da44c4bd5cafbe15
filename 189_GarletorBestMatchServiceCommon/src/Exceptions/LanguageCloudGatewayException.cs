/*
 * LanguageCloudException fixed to the MACHINE_TRANSLATION_GATEWAY_EXCEPTION code; both message
 * texts must be supplied.
 */
namespace Garletor.BestMatchService.Common.Exceptions
{
    public class LanguageCloudGatewayException : LanguageCloudException
    {
        public LanguageCloudGatewayException(string errorMessage, string message) : base("MACHINE_TRANSLATION_GATEWAY_EXCEPTION", errorMessage, message)
        {
        }
    }
}
