/*
 * Writes an FNote leaf tag for placeholders flagged as footnotes, using the value of the single
 * attribute on the root of the XML in the placeholder's tag content.
 */
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal class FootnotePlaceholderFoundRoute : FilterRoute<PlaceholderFound>
    {
        private readonly EntityWriter _entityWriter;

        public FootnotePlaceholderFoundRoute(EntityWriter entityWriter)
        {
            _entityWriter = entityWriter;
        }

        protected override bool CanHandle(PlaceholderFound message)
        {
            return message.Placeholder.Properties.IsFootnote();
        }

        protected override void Handle(PlaceholderFound message)
        {
            // Parsing throws on malformed XML, and Single throws unless the root has exactly one
            // attribute; the attribute's name is never checked.
            var surroundingTag = XDocument.Parse(message.Placeholder.Properties.TagContent);
            string attributeValue = surroundingTag.Root?.Attributes().Single().Value;

            _entityWriter.WriteLeafTagFollowedByNewLine("FNote", attributeValue);
        }
    }
}
