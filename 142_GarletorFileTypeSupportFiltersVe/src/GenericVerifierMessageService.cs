/*
 * Forwards verifier messages to an optional bilingual message reporter, under the verifier's
 * display name. The segment overloads point the message at offset 0 of the segment and use that
 * one location as both start and end. The range overload takes explicit start and end locations. A
 * message is reported only when MessageReporter is set.
 */
namespace Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier
{
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;

    internal class GenericVerifierMessageService
    {
        public object MessageOriginator { get; set; }

        public GenericVerifierMessageService()
        {
            // Defaults the originator to this instance; callers can replace it so that reports
            // name another object as their source.
            MessageOriginator = this;
        }

        public IBilingualContentMessageReporter MessageReporter { get; set; }

        private bool IsFormattingTag(IAbstractBasicTagProperties tagProperties)
        {
            // Matches case-insensitively through ToLower, and a null tagProperties returns false
            // instead of throwing.
            return tagProperties != null && tagProperties.TagContent.ToLower().Contains("<cf");
        }

        public void AddMessage(string message, ErrorLevel errorLevel, ISegment segment)
        {
            // Start and end are the same point, offset 0 of the segment, so the message marks a
            // spot rather than a span.
            var textLocation = new TextLocation(new Location(segment, true), 0);
            // With no reporter assigned, the message is dropped without error.
            if (MessageReporter != null)
            {
                MessageReporter.ReportMessage(MessageOriginator, StringResources.VerifierName, errorLevel, message, textLocation, textLocation);
            }
        }

        public void AddFTSMessage(string message, ErrorLevel errorLevel, ISegment segment)
        {
            var textLocation = new TextLocation(new Location(segment, true), 0);
            if (MessageReporter != null)
            {
                // Differs from AddMessage only in reporting under the FTS tag verifier name.
                MessageReporter.ReportMessage(MessageOriginator, StringResources.FtsTagVerifierName, errorLevel, message, textLocation, textLocation);
            }
        }

        public void AddMessage(string message, ErrorLevel errorLevel, TextLocation from, TextLocation upto)
        {
            if (MessageReporter != null)
            {
                MessageReporter.ReportMessage(MessageOriginator, StringResources.VerifierName, errorLevel, message, @from, upto);
            }
        }
    }
}
