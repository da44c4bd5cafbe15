/*
 * Rewrites the Target of a hyperlink relationship entity using the paragraph units that
 * HyperlinkWriterContext holds for the file being processed. Consume skips bookmarks, entities
 * with an empty Id and files with no recorded target units. It then keeps only the units whose
 * "Id" metadata equals the relationship Id. When at least one unit matches,
 * HyperlinkUriExtractorService builds a URI from the matches and it replaces the Target attribute;
 * otherwise the entity is left unchanged. CurrentProcessedFile is read at call time, so the
 * context must point at the right file beforehand.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    internal class ReplaceHyperlinkTargetConsumer
    {
        private readonly HyperlinkWriterContext _hyperlinkWriterContext;
        private readonly HyperlinkTagWriterService _hyperlinkTagPairWriterService;
        private readonly HyperlinkUriExtractorService _hyperlinkUriExtractorService;

        public ReplaceHyperlinkTargetConsumer(HyperlinkWriterContext hyperlinkWriterContext,
            HyperlinkTagWriterService hyperlinkTagPairWriterService, HyperlinkUriExtractorService hyperlinkUriExtractorService)
        {
            _hyperlinkWriterContext = hyperlinkWriterContext;
            _hyperlinkTagPairWriterService = hyperlinkTagPairWriterService;
            _hyperlinkUriExtractorService = hyperlinkUriExtractorService;
        }

        public virtual void Consume(Entity relationshipEntity)
        {
            var relationshipIdAttribute = relationshipEntity.GetAttributeByName("Id");
            var currentProcessedFile = _hyperlinkWriterContext.CurrentProcessedFile;

            if (!CanConsume(relationshipEntity, relationshipIdAttribute, currentProcessedFile))
            {
                return;
            }

            var hyperlinkTargetParagraph = _hyperlinkWriterContext.GetTargetParagraphUnitsForFile(currentProcessedFile);

            // Example: for units whose Id metadata is "rId5", "rId7" and absent, a relationship
            // with Id "rId5" keeps only the first unit.
            var subParagraphUnits = hyperlinkTargetParagraph.Where(sp =>
                !SubParagrahIdIsNullOrIsDifferentFromRelationshipId(sp, relationshipIdAttribute.Value)).ToList();


            // With no matching unit the original Target stays in place.
            if (subParagraphUnits.Any())
            {
                var uri = _hyperlinkUriExtractorService.ExtractUri(subParagraphUnits);
                relationshipEntity.SetAttribute("Target", uri);
            }
        }

        /// <summary>
        /// All three conditions must hold: the Target is not a bookmark, the Id attribute is not
        /// empty, and target units exist for the current file.
        /// </summary>
        private bool CanConsume(Entity relationshipEntity, Attribute relationshipIdAttribute, string currentProcessedFile)
        {
            return !HyperlinkIsBookmark(relationshipEntity) && !relationshipIdAttribute.IsEmpty() &&
                   _hyperlinkWriterContext.TargetParagraphUnitsExistForFile(currentProcessedFile);
        }

        /// <summary>
        /// Returns true for units to drop, so the Where above negates it to keep only units whose
        /// Id metadata exactly equals the relationship Id.
        /// </summary>
        private bool SubParagrahIdIsNullOrIsDifferentFromRelationshipId(IParagraphUnit subParagraph, string relationshipId)
        {
            var subParagraphIdValue = _hyperlinkTagPairWriterService.GetMetadataFromParagraphUnit(subParagraph, "Id");
            return subParagraphIdValue == null || subParagraphIdValue != relationshipId;
        }

        /// <summary>
        /// A missing Target is treated like a bookmark and skipped. A Target such as "#_Toc12"
        /// starts with '#', so it is an in-document anchor and not an external URI.
        /// </summary>
        private static bool HyperlinkIsBookmark(Entity relationshipEntity)
        {
            var targetAttributeValue = relationshipEntity.GetAttributeValue("Target");
            return targetAttributeValue == null || targetAttributeValue.FirstOrDefault() == '#';
        }
    }
}
