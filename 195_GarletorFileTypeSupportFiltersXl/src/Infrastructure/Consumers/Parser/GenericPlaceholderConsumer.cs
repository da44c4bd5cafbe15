/*
 * Turns x elements inside a trans-unit, outside alt-trans, into standalone placeholder tags while
 * processing is valid. Unlike the g consumers, content is built with true. End elements are
 * excluded by node type rather than by IsEmptyElement, so both <x/> and an <x> start element
 * produce a placeholder.
 */
using System.Xml;

using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    internal class GenericPlaceholderConsumer : IConsume<XmlNodeParsed>
    {
        private readonly MarkupBuilders.MarkupBuilder _builder;
        private readonly ParserProcessingContext _context;
        private readonly GeneralSettings _generalSettings;

        public GenericPlaceholderConsumer(MarkupBuilders.MarkupBuilder builder, ParserProcessingContext context, GeneralSettings generalSettings)
        {
            _builder = builder;
            _context = context;
            _generalSettings = generalSettings;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            var tagBuilder = new TagBuilder(message, false);

            // The segmentation hint comes from the general settings, as for the empty g form.
            _builder.MarkupTagBuilder.AddPlaceholderTag(tagBuilder.BuildDisplayText(), tagBuilder.BuildContent(true), _generalSettings.GetSegmentationHintForIncludeLeadingTags(), tagBuilder.BuildMetadata(null));
        }

        private bool CanConsume(XmlNodeParsed xmlNodeParsed)
        {
            // The name check is exact and case-sensitive, so "X" is not consumed.
            if (xmlNodeParsed.Name != "x")
            {
                return false;
            }

            if (_context.IsProcessingAltTrans)
            {
                return false;
            }

            if (!_context.IsProcessingTransUnit)
            {
                return false;
            }

            // Only EndElement is rejected, so a non-empty <x>...</x> adds one placeholder at its
            // start and none at its end.
            if (xmlNodeParsed.NodeType == XmlNodeType.EndElement)
            {
                return false;
            }

            if (!_context.IsProcessingValid())
            {
                return false;
            }

            return true;
        }
    }
}
