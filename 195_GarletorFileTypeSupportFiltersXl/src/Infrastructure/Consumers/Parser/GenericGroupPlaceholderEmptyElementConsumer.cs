/*
 * Turns self-closing g elements into single placeholder tags. This happens only inside a
 * trans-unit, not inside alt-trans, and only while the context reports valid processing. Display
 * text, content and metadata come from a TagBuilder over the node. The segmentation hint comes
 * from the general settings, so whether leading tags are included follows configuration.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    internal class GenericGroupPlaceholderEmptyElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilders.MarkupBuilder _builder;
        private readonly GeneralSettings _generalSettings;

        public GenericGroupPlaceholderEmptyElementConsumer(ParserProcessingContext context, MarkupBuilders.MarkupBuilder builder, GeneralSettings generalSettings)
        {
            _context = context;
            _builder = builder;
            _generalSettings = generalSettings;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            // Unlike the start-element form, no isStartElement entry is added to the metadata.
            var tagBuilder = new TagBuilder(message, false);

            _builder.MarkupTagBuilder.AddPlaceholderTag(tagBuilder.BuildDisplayText(), tagBuilder.BuildContent(false), _generalSettings.GetSegmentationHintForIncludeLeadingTags(), tagBuilder.BuildMetadata(null));
        }

        private bool CanConsume(XmlNodeParsed message)
        {
            if (!_context.IsProcessingTransUnit)
            {
                return false;
            }

            if (_context.IsProcessingAltTrans)
            {
                return false;
            }

            if (!_context.IsProcessingValid())
            {
                return false;
            }

            // The name must be exactly "g", case-sensitive, unlike the mrk check elsewhere.
            if (!message.Name.Equals("g"))
            {
                return false;
            }

            // Non-empty g elements are skipped here, and the start-element consumer rejects empty
            // ones, so the two never both handle one node.
            if (!message.IsEmptyElement)
            {
                return false;
            }

            return true;
        }
    }
}
