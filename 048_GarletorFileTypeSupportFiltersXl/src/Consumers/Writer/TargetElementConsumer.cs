/*
 * Re-emits the start tag of a target element that is not rejected by the
 * trans-unit/alt-trans/target scope check in CanConsume. Each attribute is copied with its prefix,
 * namespace and value. When OverwriteTargetLanguage is on and a trans-unit is being processed,
 * xml:lang gets the context's target language instead of its original value.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using System;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer
{
    internal class TargetElementConsumer : ICanConsume<XmlNodeParsed>
    {
        #region Fields
        private readonly WriterProcessingContext _context;
        private readonly XmlTextWriter _writer;
        private readonly ProcessingScope _processingScope;
        #endregion


        #region Constructors
        public TargetElementConsumer(WriterProcessingContext context, XmlTextWriter writer, ProcessingScope processingScope)
        {
            _context = context;
            _writer = writer;
            _processingScope = processingScope;
        }
        #endregion


        #region Methods
        public void Consume(XmlNodeParsed message)
        {
            // Only the start tag and its attributes are written, and the element is left open on
            // the writer.
            _writer.WriteStartElement(message.Prefix, message.LocalName, message.NamespaceURI);
            message.Attributes.ForEach(attribute =>
            {
                // The return inside the lambda only ends this attribute's iteration, which skips
                // copying the original value.
                if (TargetLanguageMustBeOverwriten(attribute))
                {
                    _writer.WriteAttributeString(attribute.Prefix, attribute.LocalName, attribute.NamespaceURI, _context.TargetLanguage.ToString());
                    return;
                }
                _writer.WriteAttributeString(attribute.Prefix, attribute.LocalName, attribute.NamespaceURI, attribute.Value);
            });
        }

        private bool TargetLanguageMustBeOverwriten(XmlNodeAttributeParsed attribute)
        {
            if (!_context.OverwriteTargetLanguage)
            {
                return false;
            }

            if (!_context.IsProcessingTransUnit)
            {
                return false;
            }

            // Matched on the qualified name, so only xml:lang is replaced.
            return "xml:lang".Equals(attribute.Name, StringComparison.Ordinal);
        }

        public bool CanConsume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element)
            {
                return false;
            }

            // Self-closing targets and end tags are not taken here, so they reach other consumers.
            if (message.IsEmptyElement)
            {
                return false;
            }

            // LocalName is compared, so a prefixed target element also matches.
            if (!"target".Equals(message.LocalName, StringComparison.Ordinal))
            {
                return false;
            }

            // When the scope reports that chain, the element is rejected and left to other
            // consumers.
            if (_processingScope.IsInScope("trans-unit", "alt-trans", "target"))
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
