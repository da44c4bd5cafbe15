/*
 * Handles each non-end handoutMasterId element of the presentation part by reading its id
 * attribute and finding the matching relationship among the presentation file's relationships. The
 * result is appended to the shared PresentationContext, so every handout master reference found is
 * kept. PowerPointParserContext.PresentationFilePath must already be set, since Handle uses it to
 * locate the relationships.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class HandoutMasterIdRoute : IRoute<Entity>
    {
        private readonly PresentationContext _presentationContext;
        private readonly PowerPointParserContext _powerPointParserContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

        public HandoutMasterIdRoute(PresentationContext presentationContext,
                PowerPointParserContext powerPointParserContext,
                RelationshipsFileProcessor relationshipsFileProcessor)
        {
            _presentationContext = presentationContext;
            _powerPointParserContext = powerPointParserContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are rejected, so an element written with separate open and close tags is
            // recorded once, not twice.
            if (!entity.LocalNameIs("handoutMasterId") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // A missing id attribute yields an empty string rather than null, and that value is
            // still passed to the relationship lookup.
            string relationIdValue = entity.GetAttributeValueOrEmptyByLocalName("id");

            // The presentation file's relationships are requested again on every handled element,
            // keyed by the path stored in the parser context.
            Relationships relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_powerPointParserContext.PresentationFilePath);
            Relationship handoutMasterRelationship = relationships.GetRelationship(relationIdValue);

            // Appends instead of replacing, unlike the notes master route, so several
            // handoutMasterId elements each add an entry.
            _presentationContext.RecordHandoutMasterRelationship(handoutMasterRelationship);
        }
    }
}
