/*
 * Carries a verifier message's type and detailed description, plus optional plain text of the
 * source and target segments, as custom data attached to a verification message.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Verification.Api;

namespace Garletor.Verification.TermVerifier
{
	public class TermVerifierCustomMessageData : ExtendedMessageEventData, IVerificationCustomMessageData
	{
		public TermVerifierCustomMessageData(string messageType, string detailedDescription, string sourceSegmentPlainText = null, string targetSegmentPlainText = null)
		{
			// MessageType is not declared in this class, and the two segment texts stay null when
			// callers omit them.
			MessageType = messageType;

			DetailedDescription = detailedDescription;
			SourceSegmentPlainText = sourceSegmentPlainText;
			TargetSegmentPlainText = targetSegmentPlainText;
		}

		public string DetailedDescription { get; set; }
		public string TargetSegmentPlainText { get; set; }
		public string SourceSegmentPlainText { get; set; }
	}
}
