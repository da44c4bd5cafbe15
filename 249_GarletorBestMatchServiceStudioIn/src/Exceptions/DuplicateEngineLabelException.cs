/*
 * Defines a LanguageCloudException subtype whose error code is always "duplicate".
 */
using System;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions {
    public class DuplicateEngineLabelException : LanguageCloudException {
        /// <summary>
        /// Both messages default to empty strings.
        /// </summary>
        public DuplicateEngineLabelException( ) : this( String.Empty, String.Empty ) {
        }

        public DuplicateEngineLabelException( string errorMessage, string message ) : base( "duplicate", errorMessage, message ) {
        }
    }
}
