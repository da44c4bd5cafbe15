/*
 * For each parsed trans-unit start element, reads the mq:status attribute, maps it to a
 * confirmation level and stores that level in the shared parser context for later steps. It also
 * stores a lock flag, which is true exactly when the mapped level appears in the configured
 * locking statuses. Other nodes are ignored, so the context keeps the values from the last
 * trans-unit opened.
 */
using System;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Parser
{
    internal class MemoQSegmentStatusMappingOnTransUnitConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MemoQSegmentStatusSettings _settings;
        private readonly MemoQStatusMapper _mapper;

        public MemoQSegmentStatusMappingOnTransUnitConsumer(ParserProcessingContext context, MemoQSegmentStatusSettings settings, MemoQStatusMapper mapper)
        {
            _context = context;
            _settings = settings;
            _mapper = mapper;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            var mappedMessageStatus = GetOpeningMappedMessageStatus(message);
            LockSegmentBasedOnSettings(mappedMessageStatus);

            _context.StudioStatus = mappedMessageStatus;
        }

        private bool CanConsume(XmlNodeParsed message)
        {
            if (!message.Name.Equals("trans-unit", StringComparison.Ordinal))
            {
                return false;
            }

            // Non-element events with the same name, such as an end tag, are skipped, since only
            // the start tag carries the status attribute.
            if (!message.NodeType.Equals(XmlNodeType.Element))
            {
                return false;
            }

            return true;
        }

        private void LockSegmentBasedOnSettings(ConfirmationLevel mappedMessageStatus)
        {
            // This is overwritten on every trans-unit, so a flag set for a locked unit is cleared
            // by the next unlocked one.
            _context.IsSegmentLockingRequiredWhenOpeningFile = StatusIsMappedForLock(mappedMessageStatus);
        }

        private bool StatusIsMappedForLock(ConfirmationLevel mappedMessageStatus)
        {
            return _settings.StatusLocking.Contains(mappedMessageStatus);
        }

        private ConfirmationLevel GetOpeningMappedMessageStatus(XmlNodeParsed message)
        {
            var xliffStatus = new AttributeFinder(message).Value("mq:status");
            return _mapper.GetMappedConfirmationLevel(xliffStatus);
        }
    }
}
