/*
 * Converts mrk elements inside a trans-unit, but not inside alt-trans, into tags. Empty ones
 * become placeholder tags with an Include hint. Others open a tag pair, which is locked when mtype
 * is exactly "protected". Any mrk whose mtype is "seg" is ignored here. Opening a pair also pushes
 * CustomMarker onto the container history of the shared processing context, so that context
 * records the marker as an open container.
 */
using System;
using System.Linq;
using System.Xml;

using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    internal class CustomMarkerElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilders.MarkupBuilder _builder;

        public CustomMarkerElementConsumer(MarkupBuilders.MarkupBuilder builder, ParserProcessingContext context)
        {
            _builder = builder;
            _context = context;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            // The TagBuilder and its metadata are built once and used by both the placeholder path
            // and the tag-pair path.
            var tagBuilder = new TagBuilder(message, false);
            var metadata = tagBuilder.BuildMetadata(null);
            if (message.IsEmptyElement)
            {
                _builder.MarkupTagBuilder.AddPlaceholderTag(tagBuilder.BuildDisplayText(), tagBuilder.BuildContent(false), SegmentationHint.Include, metadata);
                return;
            }

            // Only non-empty elements get isStartElement, set to the string "True". Empty elements
            // have already returned with their placeholder.
            metadata.Add("isStartElement", Convert.ToString(true));

            string messageType = GetTypeFromMessage(message);
            // The check is ordinal and case-sensitive, so "Protected" or a missing mtype opens an
            // ordinary, unlocked pair.
            if (!string.IsNullOrEmpty(messageType) && messageType.Equals("protected", StringComparison.Ordinal))
            {
                _builder.MarkupTagBuilder.StartLockedTagPair(tagBuilder.BuildDisplayText(), tagBuilder.BuildContent(false), metadata);
            }
            else
            {
                _builder.MarkupTagBuilder.StartTagPair(tagBuilder.BuildDisplayText(), tagBuilder.BuildContent(false), metadata, SegmentationHint.Include);
            }
            // The push happens only for pairs; the empty-element path returned earlier and pushes
            // nothing.
            _context.ContainerHistory.Push(ContainerType.CustomMarker);
        }

        private bool CanConsume(XmlNodeParsed message)
        {
            if (!MessageIsInsideValidContainer())
            {
                return false;
            }

            if (!MessageIsCustomMarker(message))
            {
                return false;
            }

            return true;
        }

        private bool MessageIsCustomMarker(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element)
            {
                return false;
            }

            // The name match ignores case, so "MRK" also qualifies.
            if (!message.Name.Equals("mrk", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            string messageType = GetTypeFromMessage(message);
            // "seg" is excluded in any casing, unlike the case-sensitive "protected" check. A
            // missing mtype passes.
            if (messageType != null && messageType.Equals("seg", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }

        private bool MessageIsInsideValidContainer()
        {
            if (!_context.IsProcessingTransUnit)
            {
                return false;
            }

            if (_context.IsProcessingAltTrans)
            {
                return false;
            }

            return true;
        }

        private string GetTypeFromMessage(XmlNodeParsed message)
        {
            // The attribute name must match exactly. Returns null when mtype is absent.
            XmlNodeAttributeParsed type = message.Attributes.FirstOrDefault(m => m.Name.Equals("mtype", StringComparison.Ordinal));
            return type == null ? null : type.Value;
        }
    }
}
