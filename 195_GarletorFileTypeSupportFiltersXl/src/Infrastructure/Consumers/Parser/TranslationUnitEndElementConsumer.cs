/*
 * Acts only on a closing trans-unit tag. The builder first outputs the finished paragraph unit,
 * then the builder's and the context's per-unit flags go back to their defaults. That way the next
 * trans-unit starts from false flags, null state attributes, empty histories and a new paired tag
 * record.
 */
using System;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// The end of a trans-unit outputs its paragraph unit and clears what the parser knew about
    /// the unit, so nothing of it carries over to the next. Registered last, after the consumers
    /// that finish the unit.
    /// </summary>
    internal class TranslationUnitEndElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public TranslationUnitEndElementConsumer(ParserProcessingContext context, MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            // The name match ignores case. Start tags, self-closing trans-units and every other
            // node pass through untouched.
            if (message.NodeType != XmlNodeType.EndElement || !message.Name.Equals("trans-unit", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            _builder.OutputParagraphUnit();
            // Takes the top entry off the inherited formatting stack, one entry per trans-unit
            // end.
            _builder.ContainersContext.XliffInheritedFormatting.Pop();
            _builder.PropertiesContext.ShouldIgnoreTargetSegment = false;

            _context.IsProcessingTransUnit = false;
            _context.IsProcessingSourceSegment = false;
            _context.IsProcessingTargetSegment = false;
            _context.IsProcessingSegSource = false;
            _context.SegSourceWasProcessed = false;
            _context.XmlSpacePreserveExistsInTransUnitElement = false;
            _context.TranslationUnitApproved = false;
            _context.IsTargetStateAttributeMissing = false;
            _context.TargetStateAttribute = null;
            _context.TargetStateQualifierAttribute = null;
            _context.IsSegmentLockingRequiredWhenOpeningFile = false;
            _context.StudioStatus = ConfirmationLevel.Unspecified;
            // The histories are cleared outright rather than popped, so a sub flow or paired tag
            // still open at the unit's end does not carry into the next unit.
            _context.ContainerHistory.Clear();
            _context.PairedTagDataHistory.Clear();
            // A new PairedTagData instance replaces the old one instead of resetting its fields.
            _context.PairedTagData = new PairedConsumers.PairedTagData();
        }
    }
}
