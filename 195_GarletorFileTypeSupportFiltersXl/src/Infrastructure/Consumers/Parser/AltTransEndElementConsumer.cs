/*
 * Closes an alt-trans started by AltTransElementConsumer. On its end element it clears the shared
 * IsProcessingAltTrans flag, then copies the collected source, target, match quality and language
 * from the context buffers onto the current paragraph unit's metadata.
 */
using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// Ends an alternative translation and keeps what was collected from it as metadata of the
    /// paragraph unit, for the alternative translations preview.
    /// </summary>
    internal class AltTransEndElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public AltTransEndElementConsumer(ParserProcessingContext context, MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            // The IsProcessingAltTrans check means an alt-trans end that was never opened, such as
            // one outside a trans-unit, does nothing.
            if (message.NodeType != XmlNodeType.EndElement || !message.Name.Equals("alt-trans", StringComparison.OrdinalIgnoreCase) || !_context.IsProcessingAltTrans)
            {
                return;
            }

            // The flag is cleared before the paragraph unit is checked, so collection stops even
            // when there is no paragraph unit to receive the values.
            _context.IsProcessingAltTrans = false;
            if (_builder.ContainersContext.CurrentParagraphUnit == null)
            {
                return;
            }

            _builder.ParagraphUnitBuilder.SetTextFromSourceInsideAltTransMetadata(_context.AltTransSource.ToString());
            _builder.ParagraphUnitBuilder.SetTextFromTargetInsideAltTransMetadata(_context.AltTransTarget.ToString());
            _builder.ParagraphUnitBuilder.SetMatchQualityOnAltTransMetadata(_context.AltTransMatchQuality.ToString());
            _builder.ParagraphUnitBuilder.SetLanguageOnAltTransMetadata(_context.AltTransLanguage.ToString());
        }
    }
}
