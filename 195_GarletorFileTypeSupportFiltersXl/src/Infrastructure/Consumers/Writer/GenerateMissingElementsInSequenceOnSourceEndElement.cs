/*
 * When a trans-unit's source element ends, this consumer writes seg-source and target elements
 * that the file lacks. It works from the segmentation state held in the shared writer context.
 * CanConsume accepts only a closing or empty source tag inside a trans-unit. Consume closes the
 * source element, then decides what to add. Each added element is filled by publishing the current
 * paragraph unit's source or target markup, with a context flag set around the publishing.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    internal class GenerateMissingElementsInSequenceOnSourceEndElement : ICanConsume<XmlNodeParsed>
    {
        private WriterProcessingContext _context;
        private XmlTextWriter _writer;
        private MarkupDataEventsPublisher _publisher;
        private GeneralSettings _generalSettings;

        public GenerateMissingElementsInSequenceOnSourceEndElement(WriterProcessingContext context, GeneralSettings generalSettings, MarkupDataEventsPublisher publisher, XmlTextWriter writer)
        {
            _context = context;
            _generalSettings = generalSettings;
            _publisher = publisher;
            _writer = writer;
        }

        public bool CanConsume(XmlNodeParsed message)
        {
            if (!_context.IsProcessingTransUnit)
            {
                return false;
            }

            // This passes both end tags and empty elements, so a self-closing source tag is
            // handled here as well.
            if (message.NodeType != XmlNodeType.EndElement && !message.IsEmptyElement)
            {
                return false;
            }

            // The name match ignores case, so "SOURCE" also qualifies.
            if (string.Compare(message.Name, "source", System.StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                return false;
            }

            return true;
        }

        public void Consume(XmlNodeParsed message)
        {
            // An empty element skips this call, so the end call runs only for a real end tag.
            if (!message.IsEmptyElement)
            {
                _writer.WriteEndElement();
            }

            // If the target exists but seg-source is missing, seg-source is added right after
            // source for segmented content, unless segmentation is ignored.
            if (!_context.SegSourceElementExists && _context.SourceIsSegmented && _context.TargetElementExists && !_generalSettings.IgnoreSegmentation) // target is not empty
            {
                WriteSegSource();
            }

            if (!_context.TargetElementExists && TargetSegmentsHasElements()) // target is empty
            {
                // Seg-source is written before the target so the two appear in that order in the
                // output.
                if (!_context.SegSourceElementExists && _context.SourceIsSegmented && !_generalSettings.IgnoreSegmentation)
                {
                    WriteSegSource();
                }

                WriteTarget();
            }
        }

        private bool TargetSegmentsHasElements()
        {
            IParagraph target = _context.CurrentParagraphUnit.Target;
            return ContainerHasSegmentWithElements(target);
        }

        /// <summary>
        /// This searches depth-first and stops at the first segment with at least one item. An
        /// empty segment does not count, and an empty container gives false. A nested segment with
        /// one text item gives true.
        /// </summary>
        private bool ContainerHasSegmentWithElements(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (IAbstractMarkupData markupData in container)
            {
                if((markupData is ISegment) && (markupData as ISegment).Count > 0)
                {
                    return true;
                }
                if ((markupData is IAbstractMarkupDataContainer) && ContainerHasSegmentWithElements(markupData as IAbstractMarkupDataContainer))
                {
                    return true;
                }

            }

            return false;
        }


        private void WriteSegSource()
        {
            // The flag stays set while events are published, so other consumers can tell the
            // output belongs to seg-source; it is cleared afterwards.
            _context.IsProcessingSegSource = true;
            _writer.WriteStartElement("seg-source");
            _publisher.PublishEventsFrom(_context.CurrentParagraphUnit.Source);
            _writer.WriteEndElement();
            _context.IsProcessingSegSource = false;
        }

        private void WriteTarget()
        {
            // This works like the seg-source case, but it flags target output during publishing.
            _context.IsProcessingTarget = true;
            _writer.WriteStartElement("target");
            _publisher.PublishEventsFrom(_context.CurrentParagraphUnit.Target);
            _writer.WriteEndElement();
            _context.IsProcessingTarget = false;
        }
    }
}
