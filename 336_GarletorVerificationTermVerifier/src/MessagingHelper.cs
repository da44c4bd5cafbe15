/*
 * Turns terminology-check findings for one source/target segment pair into verification messages
 * and passes them to a message service. Each report method formats a resource string with the
 * hit's text. Methods that take a location callback get their start and end positions through the
 * private GetTextLocation, which uses offset 0 in the original segment when that side has
 * revisions. Termbase duplicates skip AddMessage and go straight to the service's reporter as a
 * Note.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.Verification.TermVerifier
{
    internal class MessagingHelper : IMessagingHelper
    {
        private readonly ITermVerifierMessageService _termVerifierMessageService;
        private readonly ISegment _originalSource;
        private readonly ISegment _originalTarget;
        /// <summary>
        /// These flags come from the caller. When a flag is set, offsets on that side are ignored
        /// and locations point to the start of the original segment.
        /// </summary>
        private readonly bool _sourceHasRevisions;
        private readonly bool _targetHasRevisions;

        public MessagingHelper(ITermVerifierMessageService termVerifierMessageService, ISegment source, ISegment target,
            bool sourceHasRevisions, bool targetHasRevisions)
        {
            _termVerifierMessageService = termVerifierMessageService;
            _originalSource = source;
            _originalTarget = target;
            _sourceHasRevisions = sourceHasRevisions;
            _targetHasRevisions = targetHasRevisions;
        }

        public void ReportForbiddenFields(ErrorLevel errorLevel, TermRecognitionHit hit, ISegment target, Func<int, ISegment, TextLocation> getTextLocation)
        {
            var message = string.Format(StringResources.EM_ForbiddenUsage, hit.Text);
            // Only the first position of the hit is used. For example, Start 5 and Length 4 give a
            // span from 5 to 9 in the target, unless the target has revisions.
            _termVerifierMessageService.AddMessage(message, errorLevel, GetTextLocation(_targetHasRevisions, hit.Positions[0].Start, _originalTarget, target, getTextLocation), GetTextLocation(_targetHasRevisions, hit.Positions[0].Start + hit.Positions[0].Length, _originalTarget, target, getTextLocation), _originalSource, target);
        }

        public void ReportTermsWithoutTarget(ErrorLevel errorLevel, string sourceText, TermRecognitionHit hit, ISegment source, Func<int, ISegment, TextLocation> getTextLocation)
        {
            // The start offset is the first occurrence of the hit's input text in the source text.
            var startIndex = sourceText.IndexOf(hit.InputText);
            var message = string.Format(StringResources.EM_MissingTargetTerminTB, hit.Text);
            // The end offset adds the length of hit.Text, not of the input text, to the start
            // found above. The source segment passed in is reported together with the original
            // target.
            _termVerifierMessageService.AddMessage(message, errorLevel, GetTextLocation(_sourceHasRevisions, startIndex, _originalSource, source, getTextLocation), GetTextLocation(_sourceHasRevisions, startIndex + hit.Text.Length, _originalSource, source, getTextLocation), source, _originalTarget);
        }

        /// <summary>
        /// This report and the next carry no location and are attached to the original segments as
        /// a whole.
        /// </summary>
        public void ReportMissingTargetOrHomonym(ErrorLevel errorLevel, TermRecognitionHit hit, string targetText)
        {
            _termVerifierMessageService.AddMessage(string.Format(StringResources.EM_MissingTargetTermHomonym, hit.Text, targetText), errorLevel, _originalSource, _originalTarget);
        }

        public void ReportMissingTarget(ErrorLevel errorLevel, TermRecognitionHit hit, string value)
        {
            _termVerifierMessageService.AddMessage(string.Format(StringResources.EM_MissingTargetTerm, hit.Text, value), errorLevel, _originalSource, _originalTarget);
        }

        public void ReportTermbaseDuplicates(
            TermRecognitionHit hit,
            object messageSource,
            ISegment target,
            Func<int, ISegment, TextLocation> getTextLocation)
        {
            var message = string.Format(
                StringResources.TermVerifier_EqualSynonyms,
                hit.TermbaseName,
                hit.Text);

            // Start and end both resolve to offset 0 of the target, so the note marks the segment
            // start rather than a span. The severity is always Note, whatever the caller's level.
            _termVerifierMessageService.MessageReporter.ReportMessage(
                messageSource,
                StringResources.TermVerifier_Name,
                ErrorLevel.Note,
                message,
                getTextLocation(0, target),
                getTextLocation(0, target));
        }

        /// <summary>
        /// Chooses between the caller's offset in the segment being checked and offset 0 of the
        /// original segment. The getTextLocation callback does the actual mapping.
        /// </summary>
        private TextLocation GetTextLocation(bool hasRevisions, int start, ISegment originalSegment, ISegment usedSegment, Func<int, ISegment, TextLocation> getTextLocation)
        {
            if (!hasRevisions)
            {
                return getTextLocation(start, usedSegment);
            }

            return getTextLocation(0, originalSegment);
        }
    }
}
