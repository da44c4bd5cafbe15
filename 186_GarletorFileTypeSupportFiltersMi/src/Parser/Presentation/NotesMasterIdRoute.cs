/*
 * Handles each non-end notesMasterId element of the presentation part by resolving its id
 * attribute against the relationships of the presentation file. The matched relationship is stored
 * in the shared PresentationContext. Handle reads PowerPointParserContext.PresentationFilePath to
 * find those relationships, so that path must be set first.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class NotesMasterIdRoute : IRoute<Entity>
    {
        private readonly PresentationContext _presentationContext;
        private readonly PowerPointParserContext _powerPointParserContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

        public NotesMasterIdRoute(PresentationContext presentationContext,
                PowerPointParserContext powerPointParserContext,
                RelationshipsFileProcessor relationshipsFileProcessor)
        {
            _presentationContext = presentationContext;
            _powerPointParserContext = powerPointParserContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
        }

        public bool CanHandle(Entity entity)
        {
            // Rejecting end tags keeps a paired open and close tag from being handled twice.
            if (!entity.LocalNameIs("notesMasterId") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // If the id attribute is absent, an empty string is used as the relation id.
            string relationIdValue = entity.GetAttributeValueOrEmptyByLocalName("id");

            Relationships relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_powerPointParserContext.PresentationFilePath);
            Relationship notesMasterRelationship = relationships.GetRelationship(relationIdValue);

            // This is a plain assignment, so only one notes master is kept: a second notesMasterId
            // element overwrites the first.
            _presentationContext.NotesMasterRelationship = notesMasterRelationship;
        }
    }
}
