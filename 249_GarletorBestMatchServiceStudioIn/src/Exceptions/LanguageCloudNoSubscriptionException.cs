/*
 * Defines a LanguageCloudException subtype whose error code is always "notFound", a generic code
 * rather than a subscription-specific one; both messages default to empty strings.
 */
using System;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions {
    public class LanguageCloudNoSubscriptionException : LanguageCloudException {
        public LanguageCloudNoSubscriptionException( ) : this( String.Empty, String.Empty ) {
            // do nothing
        }

        public LanguageCloudNoSubscriptionException( string errorMessage, string message ) : base( "notFound", errorMessage, message ) {
            // do nothing
        }
    }
}
