/*
 * Adds a commit-info block to a translation unit that lacks one. This happens when the empty or
 * closing mq:endingws node of a trans-unit arrives, the context has no CommitInfosFound metadata
 * and the context reports a translated status attribute. The node is written first through the
 * fallback writer. An mq:commitinfos element with one commitinfo child is then appended. Each
 * specialized attribute consumer supplies one of the child's attributes, writing its value unless
 * it has already consumed one.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer
{
    internal class GenerateMissingCommitInfosConsumer : ICanConsume<XmlNodeParsed>
    {
        #region Fields
        private readonly WriterProcessingContext _context;
        private readonly ProcessingScope _scope;
        private readonly List<ISpecializedAttributeConsumer> _specializedAttributes;
        private readonly XmlTextWriter _writer;
        private readonly IConsume<XmlNodeParsed> _fallbackWriter;
        #endregion


        #region Constructors
        public GenerateMissingCommitInfosConsumer(WriterProcessingContext context, ProcessingScope scope, List<ISpecializedAttributeConsumer> specializedAttributes, IConsume<XmlNodeParsed> fallbackWriter, XmlTextWriter writer)
        {
            _context = context;
            _scope = scope;
            _specializedAttributes = specializedAttributes;
            _fallbackWriter = fallbackWriter;
            _writer = writer;
        }
        #endregion


        #region Methods
        public bool CanConsume(XmlNodeParsed message)
        {
            if (!_context.IsProcessingTransUnit)
            {
                return false;
            }

            if (!_scope.IsInScope("trans-unit"))
            {
                return false;
            }

            // Passes only a self-closing mq:endingws element or its end tag. An opening tag with
            // content is skipped here so that its end tag triggers the block instead.
            if ((!message.IsEmptyElement || message.NodeType != XmlNodeType.Element) && message.NodeType != XmlNodeType.EndElement)
            {
                return false;
            }

            if (!"mq:endingws".Equals(message.Name, StringComparison.Ordinal))
            {
                return false;
            }

            if (!_context.ContextMetadataIsTrue("CommitInfosFound") && _context.IsTranslatedStatusAttribute)
            {
                return true;                
            }

            return false;
        }

        public void Consume(XmlNodeParsed message)
        {
            // Writing the original node first places the generated block after it.
            _fallbackWriter.Consume(message);
            
            _writer.WriteStartElement("mq:commitinfos");
            _writer.WriteStartElement("commitinfo");
            _writer.WriteAttributeString("role", "127");
            // Attributes can only be added while commitinfo is the open element, so this loop must
            // run before either WriteEndElement call.
            foreach (ISpecializedAttributeConsumer specializedAttribute in _specializedAttributes)
            {
                specializedAttribute.WriteIfNotConsumed();
            }
            _writer.WriteEndElement();
            _writer.WriteEndElement();
        }
        #endregion
    }
}
