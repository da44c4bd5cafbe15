/*
 * Handles a segment found during writing in two steps. First, while source or seg-source is
 * processed, it maps the segment's confirmation level to an XLIFF status through the status
 * settings and stores the result in the writer context. Then it hands each markup item of the
 * segment to the events publisher as a visitor.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer
{
    internal class SegmentFoundConsumer : IConsume<SegmentFound>
    {
        #region Fields
        private readonly MarkupDataEventsPublisher _eventsPublisher;
        private readonly WriterProcessingContext _context;
        private readonly SegmentStatusSettings _segmentSettings;
        #endregion
        #region Constructors

        public SegmentFoundConsumer(WriterProcessingContext context, SegmentStatusSettings segmentSettings, MarkupDataEventsPublisher eventsPublisher)
        {
            _context = context;
            _segmentSettings = segmentSettings;
            _eventsPublisher = eventsPublisher;
        }
        #endregion

        #region Methods
        public void Consume(SegmentFound message)
        {
            ProcessConfirmationLevelAndSegmentStatusMapping(message);
            PublishContainingItems(message);
        }

        private void ProcessConfirmationLevelAndSegmentStatusMapping(SegmentFound message)
        {
            if (_context.IsProcessingSource || _context.IsProcessingSegSource)
            {
                ConfirmationLevel confirmationLevel = message.Segment.Properties.ConfirmationLevel;
                XliffStatus mappedConfirmationLevelValueInSettings = _segmentSettings.GetXliffStatusMapping(confirmationLevel);

                SetConfirmationLevelToContext(mappedConfirmationLevelValueInSettings);
            }
        }

        /// <summary>
        /// CurrentConfirmationLevel is set only when null, so once a segment has set it, later
        /// segments do not change it here. SegmentConfirmationLevel is copied from it on every
        /// call. For example, if the first segment maps to one status and a second maps to another,
        /// both calls leave the first segment's status in place.
        /// </summary>
        private void SetConfirmationLevelToContext(XliffStatus mappedConfirmationLevelValueInSettings)
        {
                if (_context.CurrentConfirmationLevel == null)
                {
                    _context.CurrentConfirmationLevel = mappedConfirmationLevelValueInSettings.ToString();
                }
                _context.SegmentConfirmationLevel = _context.CurrentConfirmationLevel;
        }

        private void PublishContainingItems(SegmentFound message)
        {
            foreach (var abstractMarkupData in message.Segment)
            {
                abstractMarkupData.AcceptVisitor(_eventsPublisher);
            }
        }
        #endregion
    }
}
