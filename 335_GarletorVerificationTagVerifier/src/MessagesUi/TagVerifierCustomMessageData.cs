/*
 * Holds the extra details of one tag verification message: its type, a longer description,
 * optional suggested changes and the plain text of the source and target segments. Callers choose
 * a constructor depending on whether they have a suggestion.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Verification.Api;

namespace Garletor.Verification.TagVerifier.MessagesUi
{
    public class TagVerifierCustomMessageData : ExtendedMessageEventData, IVerificationCustomMessageData
    {
        public TagVerifierCustomMessageData(string messageType, string detailedDescription,
            KeyValuePair<IAbstractMarkupData, string> suggestion, string sourceSegmentPlainText = null, string targetSegmentPlainText = null)
        {
            // MessageType is not declared in this class, so it is inherited from the base class or
            // interface.
            MessageType = messageType;
            DetailedDescription = detailedDescription;
            // The single suggestion pair is wrapped in a one-element list.
            SuggestedChanges = new List<KeyValuePair<IAbstractMarkupData, string>> { suggestion };
            SourceSegmentPlainText = sourceSegmentPlainText;
            TargetSegmentPlainText = targetSegmentPlainText;
        }

        /// <summary>
        /// This constructor leaves SuggestedChanges null, so readers must check for null before
        /// iterating.
        /// </summary>
        public TagVerifierCustomMessageData(string messageType, string detailedDescription, string sourceSegmentPlainText, string targetSegmentPlainText)
        {
            MessageType = messageType;
            DetailedDescription = detailedDescription;
            SourceSegmentPlainText = sourceSegmentPlainText;
            TargetSegmentPlainText = targetSegmentPlainText;
        }

        public string DetailedDescription { get; private set; }

        public List<KeyValuePair<IAbstractMarkupData, string>> SuggestedChanges { get; set; }

        public string TargetSegmentPlainText { get; set; }

        public string SourceSegmentPlainText { get; set; }
    }
}
