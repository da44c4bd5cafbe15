using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink
{
    /// <summary>
    /// Reads what a w:hyperlink points to: the target of its relationship (r:id), or a place in
    /// the document (w:anchor, given as "#name"); and its tooltip.
    /// </summary>
    internal class HyperlinkInterpreterService
    {
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly DocxTextConversionService _docxTextConversionService;

        public HyperlinkInterpreterService(RelationshipParserContext relationshipParserContext, DocxTextConversionService docxTextConversionService)
        {
            _relationshipParserContext = relationshipParserContext;
            _docxTextConversionService = docxTextConversionService;
        }

        /// <summary>
        /// Null when the hyperlink points nowhere that is known.
        /// </summary>
        public virtual string GetAddress(Entity hyperlink)
        {
            var relationshipId = hyperlink.GetAttributeValue("r:id");
            if (!string.IsNullOrEmpty(relationshipId))
            {
                return _relationshipParserContext.GetRelationship(relationshipId)?.Target;
            }

            var anchor = hyperlink.GetAttributeValue("w:anchor");
            return string.IsNullOrEmpty(anchor) ? null : "#" + anchor;
        }

        public virtual string GetTooltip(Entity hyperlink)
        {
            var tooltip = hyperlink.GetAttributeValue("w:tooltip");
            return string.IsNullOrEmpty(tooltip) ? null : _docxTextConversionService.ConvertForwardForAttributeValue(tooltip);
        }
    }
}
