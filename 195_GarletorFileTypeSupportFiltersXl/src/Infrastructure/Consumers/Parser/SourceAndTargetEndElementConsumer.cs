/*
 * Ends source and target segment processing when their closing tags arrive inside a trans-unit,
 * ignoring any under alt-trans. CanConsume filters by name, end-element type and scope. Consume
 * clears the matching flag on the shared ParserProcessingContext. For target it also records on
 * the paragraph unit and container context that a target was found, and stores on the
 * TranslationUnitContext whether that target produced any content.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    internal class SourceAndTargetEndElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly TranslationUnitContext _translationUnitContext;
        private readonly MarkupBuilder _builder;
        private readonly ProcessingScope _processingScope;

        public SourceAndTargetEndElementConsumer(ParserProcessingContext context, TranslationUnitContext translationUnitContext, MarkupBuilder builder, ProcessingScope processingScope)
        {
            _context = context;
            _translationUnitContext = translationUnitContext;
            _builder = builder;
            _processingScope = processingScope;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            // A closing source only ends the source segment; none of the target metadata below
            // applies to it.
            if (message.Name == "source")
            {
                _context.IsProcessingSourceSegment = false;
                return;
            }

            if (message.Name != "target")
            {
                return;
            }

            _context.IsProcessingTargetSegment = false;
            // This is reached for every non-alt-trans closing target, so an empty target such as
            // <target/> still sets this metadata.
            _builder.ParagraphUnitBuilder.SetMetadata("targetExistsIncludingEmpty", Convert.ToString(true));
            _builder.ContainersContext.SetTargetFoundMetadata();
            // Counts what the builder holds in the current container once the target closes: 0
            // elements gives IsTargetEmpty true, and 1 or more gives false.
            var numberOfElements = _builder.NumberOfElementsInCurrentContainer();
            _translationUnitContext.IsTargetEmpty = numberOfElements < 1;
        }

        private bool CanConsume(XmlNodeParsed message)
        {
            if (message.Name != "source" && message.Name != "target")
            {
                return false;
            }

            if (message.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                return false;
            }

            // End tags of alternative translations must not reset the main segment flags or mark a
            // target as found.
            if (IsInAltTrans())
            {
                return false;
            }

            return true;
        }

        private bool IsInAltTrans()
        {
            return _processingScope.IsInScope(new[] { "trans-unit", "alt-trans" });
        }
    }
}
