/*
 * Attaches click-hyperlink data to the DrawingML object being parsed. For each entity that is not
 * an end tag, it builds an IllustrationHyperlink from the "r:id" and "tooltip" attributes and
 * resolves the relationship id to a target through RelationshipParserContext. The relationship
 * file currently being parsed decides where the hyperlink goes. Under the diagrams relationship
 * path it goes to the last added diagram point; otherwise it goes to the current illustration.
 * Whichever object is chosen must already exist in its context before the entity arrives.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Attribute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML
{
    internal class HyperlinkOnClickConsumer 
    {
		readonly IllustrationParserContext _illustrationParserContext;
        readonly RelationshipParserContext _relationshipParserContext;
        readonly DiagramParserContext _diagramParserContext;
        readonly DocxTextConversionService _docxTextConversionService;

		public HyperlinkOnClickConsumer(
            IllustrationParserContext illustrationParserContext,
            RelationshipParserContext relationshipParserContext,
            DiagramParserContext diagramParserContext,
            DocxTextConversionService docxTextConversionService)
		{
			_illustrationParserContext = illustrationParserContext;
			_relationshipParserContext = relationshipParserContext;
            _diagramParserContext = diagramParserContext;
            _docxTextConversionService = docxTextConversionService;
		}

		public virtual void Consume(Entity entity)
        {
            if (entity.IsEndTag())
            {
                return;
            }

            IllustrationHyperlink illustrationHyperlink = ExtractInfoFrom(entity);

            // Contains is a substring test on the current relationship file name, so any file name
            // that includes the diagrams path is treated as diagram content.
            if (_relationshipParserContext.CurrentParsedRelationshipFileName.Contains(ArchiveStructureConstants.DiagramsRelationshipPath))
            {
                _diagramParserContext.LastAddedDiagramPoint.Hyperlink = illustrationHyperlink;
            }
            else
            {
                _illustrationParserContext.CurrentIllustration.Hyperlink = illustrationHyperlink;
            }
        }

        private IllustrationHyperlink ExtractInfoFrom(Entity entity)
        {
            // A missing attribute yields an empty string rather than null, so the relationship
            // lookup and the tooltip conversion always receive a string.
            string hyperlinkDataRelationId = Extract("r:id", entity);

            return new IllustrationHyperlink()
            {
                Tooltip = _docxTextConversionService.ConvertForward(Extract("tooltip", entity)),
                RelationId = hyperlinkDataRelationId,
                Uri = GetHyperlinkUri(hyperlinkDataRelationId),
                EntityPosition = entity.Position,
                RelationFileName = _relationshipParserContext.CurrentParsedRelationshipFileName
            };
        }

        private string GetHyperlinkUri(string hyperlinkDataRelationId)
        {
            Relationship linksTo = _relationshipParserContext.GetRelationship(hyperlinkDataRelationId);
            // When no relationship is found, Uri is set to an empty string rather than null, so a
            // missing target does not stop the hyperlink from being attached.
            if (linksTo == null)
            {
                return string.Empty;
            }
            return linksTo.TargetWithUrlEscapes;
        }

        private string Extract(string attributeName, Entity entity)
        {
            return entity.GetAttributeValueOrEmpty(attributeName);
        }
	}
}
