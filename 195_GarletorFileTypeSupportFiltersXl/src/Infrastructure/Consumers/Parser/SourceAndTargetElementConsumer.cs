using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// The source and target of a trans-unit (not those of its alternatives): each puts the parser
    /// in its side of the paragraph unit. Without a seg-source the source is one segment and the
    /// target its partner; with one, the segment markers make the segments. An empty element is
    /// ended here, as no end element follows it.
    /// </summary>
    internal class SourceAndTargetElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;
        private readonly TranslationUnitContext _translationUnitContext;
        private readonly ProcessingScope _processingScope;

        public SourceAndTargetElementConsumer(ParserProcessingContext context, MarkupBuilder builder, TranslationUnitContext translationUnitContext, ProcessingScope processingScope)
        {
            _context = context;
            _builder = builder;
            _translationUnitContext = translationUnitContext;
            _processingScope = processingScope;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            if (message.Name == "source")
            {
                ProcessSource(message);
            }
            else
            {
                ProcessTarget(message);
            }
        }

        private void ProcessSource(XmlNodeParsed message)
        {
            _context.IsProcessingSourceSegment = !message.IsEmptyElement;
            _builder.ContainersContext.SwitchParagraphToSource();
            if (!_context.SegSourceWasProcessed)
            {
                _builder.SegmentBuilder.AssignSegment();
            }
        }

        private void ProcessTarget(XmlNodeParsed message)
        {
            _translationUnitContext.HasTarget = true;
            _context.IsProcessingTargetSegment = !message.IsEmptyElement;
            _builder.PropertiesContext.HasAttributes = message.HasAttributes;
            _builder.ContainersContext.SwitchParagraphToTarget();
            if (!_context.SegSourceWasProcessed)
            {
                _builder.SegmentBuilder.AssignSegment(null, message.IsEmptyElement);
            }

            if (message.IsEmptyElement)
            {
                _builder.ParagraphUnitBuilder.SetMetadata("targetExistsIncludingEmpty", Convert.ToString(true));
                _builder.ContainersContext.SetTargetFoundMetadata();
                _translationUnitContext.IsTargetEmpty = true;
            }
        }

        private bool CanConsume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element || (message.Name != "source" && message.Name != "target"))
            {
                return false;
            }

            if (!_context.IsProcessingTransUnit || _context.IsProcessingAltTrans)
            {
                return false;
            }

            // The scope recorder has entered an element with content already; an empty one is
            // never entered.
            return message.IsEmptyElement ? _processingScope.IsInScope("trans-unit") : _processingScope.IsInScope("trans-unit", message.Name);
        }
    }
}
