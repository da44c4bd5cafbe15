using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// The text of a sub element is translatable content of its own: the parser keeps its state and
    /// reads the sub element into a sub paragraph unit, one segment, made when the source is read
    /// and found again by the same key when the target is. Its end restores the state.
    /// </summary>
    internal class SubFlowConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public SubFlowConsumer(ParserProcessingContext context, MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!IsSubFlowStart(message, _context))
            {
                return;
            }

            var tagMatching = new SubParagraphUnitKeyGenerator(_context.PairedTagData).TagMatching;
            var isTarget = _context.IsProcessingTargetSegment;
            _context.ContainerHistory.Push(ContainerType.SubFlow);
            _context.PushCurrentState();
            _builder.PushCurrentState();

            if (!isTarget)
            {
                _builder.ContainersContext.CurrentParagraphUnit = _builder.ParagraphUnitBuilder.CreateParagraphUnit();
                _builder.ContainersContext.SwitchParagraphToSource();
                _builder.SegmentBuilder.AssignSubSegment();
                _builder.MarkupTagBuilder.StoreSubFlowStartTag(new TagBuilder(message, false).BuildMetadata(null));
                _builder.PreserveSubParagraphUnit(tagMatching);
                return;
            }

            _builder.RestoreSubParagraphUnit(tagMatching);
            if (_builder.ContainersContext.CurrentParagraphUnit == null)
            {
                return;
            }

            _builder.ContainersContext.SwitchParagraphToTarget();
            _builder.SegmentBuilder.AssignSubSegment();
            _builder.ContainersContext.CurrentContainer?.Clear();
        }

        /// <summary>
        /// A sub element that starts inside the code of a placeholder or paired tag of a source,
        /// seg-source or target; an empty one holds nothing to read.
        /// </summary>
        internal static bool IsSubFlowStart(XmlNodeParsed message, ParserProcessingContext context)
        {
            if (message.NodeType != XmlNodeType.Element || message.IsEmptyElement || !message.Name.Equals("sub", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return context.IsProcessingTransUnit && !context.IsProcessingAltTrans && context.IsProcessingValid() && context.PairedTagData.StartTag != null;
        }
    }
}
