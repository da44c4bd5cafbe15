/*
 * Writes an AFrame leaf tag for placeholders flagged as frames, taking its value from the single
 * attribute on the root of the XML held in the placeholder's tag content.
 */
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal class AnchoredFramePlaceholderRoute : FilterRoute<PlaceholderFound>
    {
        private readonly EntityWriter _entityWriter;

        public AnchoredFramePlaceholderRoute(EntityWriter entityWriter)
        {
            _entityWriter = entityWriter;
        }

        protected override bool CanHandle(PlaceholderFound message)
        {
            return message.Placeholder.Properties.IsFrame();
        }

        protected override void Handle(PlaceholderFound message)
        {
            // The tag content is parsed as XML, and XDocument.Parse throws on malformed text.
            // Single below throws unless the root has exactly one attribute, which is why the
            // attribute's name never needs to be checked.
            var surroundingTag = XDocument.Parse(message.Placeholder.Properties.TagContent);
            string attributeValue = surroundingTag.Root?.Attributes().Single().Value;

            _entityWriter.WriteLeafTagFollowedByNewLine("AFrame", attributeValue);
        }
    }
}
