/*
 * Declares how tag verification code emits a message with an error level and a text range between
 * two locations.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Verification.TagVerifier
{
	internal interface ITagVerifierMessageReporter
	{
		/// <summary>
		/// Also carries a message type, a detailed description and the source and target segments
		/// involved.
		/// </summary>
		void ReportMessage(object originator, ErrorLevel errorLevel, string errorMessage, TextLocation fromLocation, TextLocation uptoLocation, string messageType, string detailedDescription, ISegment sourceSegment , ISegment targetSegment);

		/// <summary>
		/// Same as the overload above, plus a suggestion string.
		/// </summary>
		void ReportMessage(object originator, ErrorLevel errorLevel, string errorMessage, TextLocation fromLocation, TextLocation uptoLocation, string messageType, string detailedDescription, string suggestion, ISegment sourceSegment, ISegment targetSegment);

        /// <summary>
        /// Takes only a string origin, with no segments or description.
        /// </summary>
        void ReportMessage(object originator, string origin, ErrorLevel errorLevel, string errorMessage, TextLocation fromLocation, TextLocation uptoLocation);
	}
}
