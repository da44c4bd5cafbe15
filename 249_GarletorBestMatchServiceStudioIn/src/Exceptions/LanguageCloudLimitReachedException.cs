/*
 * Defines a LanguageCloudException subtype whose error code is always "limit.reached"; the
 * parameterless constructor chains to the two-message one with empty strings.
 */
using System;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions {
    public class LanguageCloudLimitReachedException : LanguageCloudException {
        public LanguageCloudLimitReachedException( ) : this( String.Empty, String.Empty ) {
            // do nothing
        }

        public LanguageCloudLimitReachedException( string errorMessage, string message ) : base( "limit.reached", errorMessage, message ) {
            // do nothing
        }
    }
}
