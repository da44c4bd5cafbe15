/*
 * Defines a LanguageCloudException subtype whose error code is always "inactive.subscription";
 * callers pass both the error message and the message, or neither, in which case both are empty
 * strings.
 */
using System;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions {
    public class LanguageCloudSubscriptionInactiveException : LanguageCloudException {
        public LanguageCloudSubscriptionInactiveException( ) : this( String.Empty, String.Empty ) {
            // do nothing
        }

        public LanguageCloudSubscriptionInactiveException( string errorMessage, string message ) :
            base( "inactive.subscription", errorMessage, message ) {
            // do nothing
        }
    }
}
