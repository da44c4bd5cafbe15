/*
 * Defines a LanguageCloudException subtype whose error code is always "limit.exceeded", which
 * differs from the "limit.reached" code used by LanguageCloudLimitReachedException.
 */
using System;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions {
    public class LanguageCloudLimitExceededException : LanguageCloudException {
        /// <summary>
        /// Both messages default to empty strings.
        /// </summary>
        public LanguageCloudLimitExceededException( ) : this( String.Empty, String.Empty ) {
            // do nothing
        }

        public LanguageCloudLimitExceededException( string errorMessage, string message ) :
            base( "limit.exceeded", errorMessage, message ) {
            // do nothing
        }
    }
}
