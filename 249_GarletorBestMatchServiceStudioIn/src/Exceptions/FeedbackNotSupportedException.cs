/*
 * Defines a LanguageCloudException subtype whose error code is always "disabled"; callers supply
 * only the two messages.
 */
using System;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions {
    public class FeedbackNotSupportedException : LanguageCloudException {
        /// <summary>
        /// Both messages default to empty strings.
        /// </summary>
        public FeedbackNotSupportedException( ) : this( String.Empty, String.Empty ) {
            // do nothing
        }

        public FeedbackNotSupportedException( string errorMessage, string message ) : base( "disabled", errorMessage, message ) {
            // do nothing
        }
    }
}
