/*
 * Writes memoQ's status attribute on saving by mapping the confirmation level of the current
 * paragraph unit's first segment pair through MemoQStatusMapper. It also sets
 * IsTranslatedStatusAttribute on the shared WriterProcessingContext. Consume replaces an attribute
 * already there, and WriteIfNotConsumed adds one only when Consume did not run, then leaves
 * _consumed cleared.
 */
using System;
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer
{
    /// <summary>
    /// Writes the memoQ status of a trans-unit from the confirmation level of its segments and tells
    /// the context whether the unit now counts as translated.
    /// </summary>
    internal class StatusAttributeSpecializedConsumer : ISpecializedAttributeConsumer
    {
        private const string ATTRIBUTE_NAME = "mq:status";
        private readonly XmlTextWriter _writer;
        private readonly WriterProcessingContext _context;
        private readonly MemoQStatusMapper _mapper;
        private bool _consumed;

        public StatusAttributeSpecializedConsumer(XmlTextWriter writer, WriterProcessingContext context, MemoQStatusMapper mapper)
        {
            _writer = writer;
            _context = context;
            _mapper = mapper;
        }

        public bool CanConsume(XmlNodeAttributeParsed attribute)
        {
            return ATTRIBUTE_NAME.Equals(attribute.Name, StringComparison.Ordinal);
        }

        public void Consume(XmlNodeAttributeParsed attribute)
        {
            _consumed = true;
            // With no segment pair the mapped status is null, so the value from the file is
            // written back unchanged.
            _writer.WriteAttributeString(ATTRIBUTE_NAME, MappedStatus() ?? attribute.Value);
        }

        public void WriteIfNotConsumed()
        {
            if (_consumed)
            {
                _consumed = false;
                return;
            }

            var status = MappedStatus();
            // Unlike Consume, there is no file value to fall back on here, so a unit without
            // segments gets no status attribute.
            if (status != null)
            {
                _writer.WriteAttributeString(ATTRIBUTE_NAME, status);
            }
        }

        /// <summary>
        /// Null for a unit without segments, whose status stays as it was.
        /// </summary>
        private string MappedStatus()
        {
            var segmentPair = _context.CurrentParagraphUnit?.SegmentPairs.FirstOrDefault();
            if (segmentPair == null)
            {
                return null;
            }

            var status = _mapper.GetMappedMemoQStatus(segmentPair.Properties.ConfirmationLevel);
            // The comparison is ordinal. "NotStarted" sets the flag to false, and any other mapped
            // value, such as "Confirmed", sets it to true. Without a segment pair the flag is not
            // touched.
            _context.IsTranslatedStatusAttribute = status != "NotStarted";
            return status;
        }
    }
}
