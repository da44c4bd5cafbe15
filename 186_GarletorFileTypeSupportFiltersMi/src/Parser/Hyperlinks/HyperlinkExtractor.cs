/*
 * Turns one hlinkClick markup entity into an IllustrationHyperlink and files it. The public method
 * reads the entity's id and tooltip, drops the result when every field is empty, clears its Uri
 * when an earlier entry in the shared IllustrationHyperlinksContext matches, and then adds it to
 * that context and passes it to IllustrationHyperlinkLocator. The locator's current location
 * supplies the relationships file, the content id and the destination, so the same kind of entity
 * can end up with a slide, a diagram, a chart or a chart user shape depending on which location is
 * current when it arrives.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks
{
    internal class HyperlinkExtractor
    {
        private readonly IllustrationHyperlinksContext _illustrationHyperlinksContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
        private readonly PptxTextConversionService _pptxTextConversionService;
        private readonly IllustrationHyperlinkLocator _illustrationHyperlinkLocator;

        public HyperlinkExtractor(IllustrationHyperlinksContext illustrationHyperlinksContext,
            RelationshipsFileProcessor relationshipsFileProcessor,
            PptxTextConversionService pptxTextConversionService,
            IllustrationHyperlinkLocator illustrationHyperlinkLocator)
        {
            _illustrationHyperlinksContext = illustrationHyperlinksContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
            _pptxTextConversionService = pptxTextConversionService;
            _illustrationHyperlinkLocator = illustrationHyperlinkLocator;
        }

        /// <summary>
        /// The steps run in this order because the duplicate check must read the context before
        /// this hyperlink joins it. When isInsideTextBody is true the hyperlink is filed with the
        /// text; when it is false it is set over the whole illustration.
        /// </summary>
        public void ExtractAndProcessHyperlinkFromEntity(Entity entity, bool isInsideTextBody)
        {
            var hyperlink = CreateHyperlinkFromEntity(entity);

            if (IsEmptyHyperlink(hyperlink))
            {
                return;
            }

            PreventExtractingHyperlinkUriMultipleTimesForSameFile(hyperlink);

            AddHyperlinkToContexts(hyperlink, isInsideTextBody);
        }

        private IllustrationHyperlink CreateHyperlinkFromEntity(Entity entity)
        {
            var hyperlink = new IllustrationHyperlink();
            ExtractAndSetHyperlinkRelationshipFromEntity(entity, hyperlink);
            ExtractAndSetHyperlinkTooltipFromEntity(entity, hyperlink);
            return hyperlink;
        }

        /// <summary>
        /// All four values must be empty; a tooltip alone is enough to keep the hyperlink.
        /// Relationship is read without a null check, so the relationship step must have assigned
        /// it first.
        /// </summary>
        private static bool IsEmptyHyperlink(IllustrationHyperlink hyperlink)
        {
            return
                string.IsNullOrEmpty(hyperlink.Tooltip) &&
                string.IsNullOrEmpty(hyperlink.Relationship.Id) &&
                string.IsNullOrEmpty(hyperlink.DrawingFileName) &&
                hyperlink.Uri == null;
        }

        /// <summary>
        /// Also writes the content id to the shared context as a side effect, even when the
        /// hyperlink later turns out to be empty.
        /// </summary>
        private void ExtractAndSetHyperlinkRelationshipFromEntity(Entity entity, IllustrationHyperlink hyperlink)
        {
            var currentIllustrationContentId = _illustrationHyperlinkLocator.GetCurrentIllustrationContentId();
            hyperlink.DrawingFileName = currentIllustrationContentId;
            _illustrationHyperlinksContext.CurrentIllustrationContentId = currentIllustrationContentId;

            var id = entity.GetAttributeByLocalName("id").Value;
            // A Relationship holding the empty id is still assigned so the later checks can read
            // Relationship.Id.
            if (string.IsNullOrEmpty(id))
            {
                // see non-xlsx hyperlinks that are always missing id attribute.
                // 1. Some 'hlinkClick' entities don't have a relationship attribute.
                // In this case we don't need to extract anything, only proceed
                // to finally add the hyperlink.
                // <hlinkClick r:id="" tooltip="A tooltip" history="0" highlightClick="1"/>
                hyperlink.Relationship = new Relationship {Id = id};
                return;
            }

            // Ids resolve against the current location's file, for example a diagram's data file
            // rather than the slide.
            var currentIllustrationFilePath = _illustrationHyperlinkLocator.GetCurrentIllustrationFilePath();
            var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(currentIllustrationFilePath);
            hyperlink.Relationship = relationships.GetRelationship(id);
        }

        private void ExtractAndSetHyperlinkTooltipFromEntity(Entity entity, IllustrationHyperlink hyperlink)
        {
            // hlinkClick entities might not have a tooltip.
            var tooltip = entity.GetAttributeValue("tooltip");
            if (string.IsNullOrEmpty(tooltip))
            {
                return;
            }

            hyperlink.Tooltip = _pptxTextConversionService.ConvertForwardForAttributeValue(tooltip);
        }

        private void PreventExtractingHyperlinkUriMultipleTimesForSameFile(IllustrationHyperlink hyperlink)
        {
            // A stored hyperlink matches when it has the same id and drawing file and either a
            // different tooltip or no tooltip on both sides. Example: with {rId2, "A", slide1}
            // stored, a new {rId2, "B", slide1} loses its Uri, while a new {rId2, "A", slide1}
            // keeps it.
            if (_illustrationHyperlinksContext.IllustrationHyperlinks.Any(h =>
                h.Relationship.Id == hyperlink.Relationship.Id &&
                (h.Tooltip != hyperlink.Tooltip || (h.Tooltip is null && hyperlink.Tooltip is null)) &&
                h.DrawingFileName == hyperlink.DrawingFileName
            ))
            {
                // Only the Uri is cleared; the hyperlink itself is still added below.
                hyperlink.Uri = null;
            }
        }

        private void AddHyperlinkToContexts(IllustrationHyperlink hyperlink, bool isInsideTextBody)
        {
            if (_illustrationHyperlinksContext.HyperlinkAlreadyExists(hyperlink))
            {
                return;
            }

            _illustrationHyperlinksContext.AddHyperlink(hyperlink);

            if (isInsideTextBody)
            {
                _illustrationHyperlinkLocator.AddHyperlinkInsideTextBody(hyperlink);
            }
            else
            {
                _illustrationHyperlinkLocator.SetHyperlinkOverIllustration(hyperlink);
            }
        }
    }
}
