/*
 * A LanguageCloudException subtype that passes a caller-chosen error code and both messages
 * straight to the base constructor.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions {
    public class LanguageCloudEntityException : LanguageCloudException {
        public LanguageCloudEntityException( string errorCode, string errorMessage, string message ) : base( errorCode, errorMessage, message ) {
            // do nothing
        }
    }
}
