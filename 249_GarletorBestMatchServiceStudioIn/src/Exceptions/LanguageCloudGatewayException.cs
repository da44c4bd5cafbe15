/*
 * A LanguageCloudException whose error code is always MACHINE_TRANSLATION_GATEWAY_EXCEPTION;
 * callers give only both messages.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions
{
    public class LanguageCloudGatewayException : LanguageCloudException
    {
        public LanguageCloudGatewayException(string errorMessage, string message) : base("MACHINE_TRANSLATION_GATEWAY_EXCEPTION", errorMessage, message)
        {
        }
    }
}
