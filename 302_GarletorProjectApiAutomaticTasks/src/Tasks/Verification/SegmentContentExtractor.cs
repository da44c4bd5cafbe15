/*
 * Gets the plain text of the source or target segment from a verification message. When the event
 * data implements IVerificationCustomMessageData, the matching plain-text property is returned.
 * For any other data, including null, an empty string is returned.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Verification.Api;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Verification
{
	public class SegmentContentExtractor
	{
		public string ExtractSourceSegmentContent(ExtendedMessageEventData extendedMessageEventData)
		{
			IVerificationCustomMessageData verificationCustomMessageData = extendedMessageEventData as IVerificationCustomMessageData;
			if (verificationCustomMessageData != null)
			{
				return verificationCustomMessageData.SourceSegmentPlainText;
			}
			return string.Empty;
		}

		public string ExtractTargetSegmentContent(ExtendedMessageEventData extendedMessageEventData)
		{
			IVerificationCustomMessageData verificationCustomMessageData = extendedMessageEventData as IVerificationCustomMessageData;
			if (verificationCustomMessageData != null)
			{
				return verificationCustomMessageData.TargetSegmentPlainText;
			}
			return string.Empty;
		}
	}
}
