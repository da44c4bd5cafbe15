/*
 * Turns each Relationship element of a relationships part into a Relationship record stored in the
 * relationship parser context. It records the numeric part of the Id on the Word parser context,
 * converts the Target through entity and then URI conversion, and keeps both forms on the record.
 */
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class RelationshipRoute : IRoute<Entity>
    {
        private readonly RelationshipParserContext _relationshipContext;

        private readonly DocxParserContext _docxParserContext;

        private readonly EntityConversionService _entityConversionService;

        public RelationshipRoute(RelationshipParserContext relationshipContext, DocxParserContext docxParserContext, EntityConversionService entityConversionService)
        {
            _relationshipContext = relationshipContext;
            _docxParserContext = docxParserContext;
            _entityConversionService = entityConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "Relationship";
        }

        public void Handle(Entity relationshipEntity)
        {
            var id = relationshipEntity.GetAttributeByName("Id");
            // An element without an Id attribute is dropped: no number is recorded and no
            // relationship is added.
            if (id.IsEmpty())
            {
                return;
            }
            // The first run of digits in the Id is taken, so rId12 gives 12. With no digits the
            // match is empty, and for a run too large for int TryParse fails; in both cases
            // ridNumber is 0 and 0 is recorded.
            var ridString = Regex.Match(id.Value, @"\d+").Value;
            int ridNumber;
            int.TryParse(ridString, out ridNumber);
            _docxParserContext.SetDocumentRelationshipId(ridNumber);
            var target = relationshipEntity.GetAttributeValue("Target");
            // Forward entity conversion before using the value.
            var targetWithUrlEscapes = _entityConversionService.ForwardEntityConversion(target);
            // Target holds the URI-converted string while TargetWithUrlEscapes keeps the
            // entity-converted form, so both stay available from the stored record.
            var relationship = new Relationship
                {
                    Id = id.Value,
                    Target = _entityConversionService.ForwardUriConversion(targetWithUrlEscapes),
                    TargetWithUrlEscapes = targetWithUrlEscapes,
                    TargetMode = relationshipEntity.GetAttributeValue("TargetMode")
                };
            _relationshipContext.AddRelationship(relationship);
        }
    }
}
