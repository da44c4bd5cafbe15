/*
 * Writes the matchrate attribute of a commit info on saving, taking the match percent from the
 * translation origin of the current paragraph unit's first segment pair. The attribute is replaced
 * when the element has one and added when it lacks one. Consume writes it and sets _consumed, and
 * WriteIfNotConsumed writes it only when Consume has not run since the last call.
 */
using System;
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer
{
    /// <summary>
    /// Writes the match rate of a commit info from the match value of the trans-unit's segments.
    /// </summary>
    internal class MatchRateAttributeSpecializedConsumer : ISpecializedAttributeConsumer
    {
        private const string ATTRIBUTE_NAME = "matchrate";
        private readonly WriterProcessingContext _context;
        private readonly XmlTextWriter _writer;
        private bool _consumed;

        public MatchRateAttributeSpecializedConsumer(WriterProcessingContext context, XmlTextWriter writer)
        {
            _context = context;
            _writer = writer;
        }

        public bool CanConsume(XmlNodeAttributeParsed attribute)
        {
            return ATTRIBUTE_NAME.Equals(attribute.Name, StringComparison.Ordinal);
        }

        public void Consume(XmlNodeAttributeParsed attribute)
        {
            // The value read from the file is discarded; the rate written comes from the segment
            // instead.
            _consumed = true;
            WriteMatchRate();
        }

        public void WriteIfNotConsumed()
        {
            if (!_consumed)
            {
                WriteMatchRate();
            }
            // Clearing the flag here readies it for the next element, whichever branch ran.
            _consumed = false;
        }

        private void WriteMatchRate()
        {
            // A missing paragraph unit, no segment pairs or no translation origin all end in null,
            // and "0" is written.
            var origin = _context.CurrentParagraphUnit?.SegmentPairs.FirstOrDefault()?.Properties.TranslationOrigin;
            _writer.WriteAttributeString(ATTRIBUTE_NAME, Convert.ToString(origin?.MatchPercent ?? 0));
        }
    }
}
