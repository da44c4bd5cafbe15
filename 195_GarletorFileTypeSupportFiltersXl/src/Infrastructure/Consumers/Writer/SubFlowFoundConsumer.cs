/*
 * Uses the index in the message to pick one of the context's current sub paragraph units and
 * writes it as a sub element. The output is a start tag, the attributes stored in the unit's sub
 * tag context, its content item by item, and then a full end tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// Writes a sub element where a placeholder's code had one: with the attributes the parser kept
    /// and the content of its sub paragraph unit, the translation in a target when there is one.
    /// Segments are written as their content, as a sub element holds no segment markers.
    /// </summary>
    internal class SubFlowFoundConsumer : IConsume<SubFlowFound>
    {
        private readonly WriterProcessingContext _context;
        private readonly MarkupDataEventsPublisher _publisher;
        private readonly XmlTextWriter _writer;

        public SubFlowFoundConsumer(WriterProcessingContext context, MarkupDataEventsPublisher publisher, XmlTextWriter writer)
        {
            _context = context;
            _publisher = publisher;
            _writer = writer;
        }

        public void Consume(SubFlowFound message)
        {
            var index = message.Location.SubParagraphUnitIndex;
            // An index outside the list writes nothing at all, not even an empty sub element. For
            // example, with two units held, only indexes 0 and 1 are valid, so index 2 writes
            // nothing.
            if (index < 0 || index >= _context.CurrentSubParagraphUnits.Count)
            {
                return;
            }

            var subParagraphUnit = _context.CurrentSubParagraphUnits[index];
            _writer.WriteStartElement("sub");
            WriteAttributes(subParagraphUnit);
            // The target is used only while a target is being written, and only when its text is
            // not empty. In a source or seg-source, or for an untranslated unit, the source
            // content is written.
            var content = _context.IsProcessingTarget && !string.IsNullOrEmpty(subParagraphUnit.Target.ToString()) ? subParagraphUnit.Target : subParagraphUnit.Source;
            foreach (var markupData in content)
            {
                // A segment has its content published directly; any other item, such as text or a
                // tag, is dispatched through the publisher as a visitor.
                if (markupData is ISegment segment)
                {
                    _publisher.PublishEventsFrom(segment);
                }
                else
                {
                    markupData.AcceptVisitor(_publisher);
                }
            }

            _writer.WriteFullEndElement();
        }

        private void WriteAttributes(IParagraphUnit subParagraphUnit)
        {
            // The attributes come from the first context whose isSubTag metadata parses as true. A
            // value that does not parse as a boolean counts as false, and a unit without contexts
            // gets no attributes.
            var subTagContext = subParagraphUnit.Properties.Contexts?.Contexts.FirstOrDefault(context => bool.TryParse(context.GetMetaData("isSubTag"), out var isSubTag) && isSubTag);
            if (subTagContext == null)
            {
                return;
            }

            foreach (KeyValuePair<string, string> entry in subTagContext.MetaData.Where(entry => entry.Key.StartsWith("attribute:", StringComparison.Ordinal)))
            {
                // Metadata keys have the form attribute:name, and the prefix is cut off, so
                // attribute:datatype is written as a datatype attribute.
                _writer.WriteAttributeString(entry.Key.Substring("attribute:".Length), entry.Value);
            }
        }
    }
}
