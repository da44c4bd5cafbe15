/*
 * For table placeholders found in a translated paragraph, writes an ATbl reference tag to the
 * output. The table identifier comes from the XML stored in the placeholder's tag content.
 */
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class TablePlaceholderFoundRoute : FilterRoute<PlaceholderFound>
    {
        private readonly EntityWriter _entityWriter;

        public TablePlaceholderFoundRoute(EntityWriter entityWriter)
        {
            _entityWriter = entityWriter;
        }

        protected override bool CanHandle(PlaceholderFound message)
        {
            // only copy TBLs because extracted as ATbls
            return message.Placeholder.Properties.IsTable();
        }

        protected override void Handle(PlaceholderFound message)
        {
            // XDocument.Parse throws if TagContent is not well-formed XML.
            var originalTblDef = XDocument.Parse(message.Placeholder.Properties.TagContent);
            // Single throws unless the root element carries exactly one attribute; that
            // attribute's value is used as the unquoted table tag.
            var unqotedTblTag = originalTblDef.Root?.Attributes().Single().Value;

            _entityWriter.WriteLeafTagFollowedByNewLine("ATbl", unqotedTblTag);
        }
    }
}
