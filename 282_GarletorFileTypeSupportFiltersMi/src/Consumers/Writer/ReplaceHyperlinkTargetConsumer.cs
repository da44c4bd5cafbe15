/*
 * Rewrites the Target attribute of a relationship entity with a link taken from the translated
 * hyperlink units of the file currently being processed. Bookmark targets, entities with an empty
 * Id, and files with no recorded target units are left untouched. The units whose Id metadata
 * equals the relationship Id are passed to the URI extractor, and its result becomes the new
 * Target. If no unit matches, the entity keeps its original Target.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer
{
    internal class ReplaceHyperlinkTargetConsumer
    {
        private readonly HyperlinkWriterProcessingContext _writerProcessingContext;
        private readonly HyperlinkTagPairWriterService _hyperlinkTagPairWriterService;
        private readonly HyperlinkUriExtractorService _hyperlinkUriExtractorService;

        public ReplaceHyperlinkTargetConsumer(HyperlinkWriterProcessingContext writerProcessingContext, 
            HyperlinkTagPairWriterService hyperlinkTagPairWriterService,
            HyperlinkUriExtractorService hyperlinkUriExtractorService)
        {
            _writerProcessingContext = writerProcessingContext;
            _hyperlinkTagPairWriterService = hyperlinkTagPairWriterService;
            _hyperlinkUriExtractorService = hyperlinkUriExtractorService;
        }

        public virtual void Consume(Entity relationshipEntity)
        {
            var relationshipIdAttribute = relationshipEntity.GetAttributeByName("Id");
            var currentProcessedFile = _writerProcessingContext.CurrentProcessedFile;
            if (!CanConsume(relationshipEntity, relationshipIdAttribute, currentProcessedFile))
            {
                return;
            }

            var hyperlinkTagPairs = _writerProcessingContext.GetTargetParagraphUnitsForFile(currentProcessedFile);
            // The double negative keeps only units whose Id metadata is non-null and equal to the
            // relationship Id.
            var targetSubParagraphUnits = hyperlinkTagPairs.Where(
                sp => !SubParagrahIdIsNullOrIsDifferentFromRelationshipId(sp, relationshipIdAttribute.Value)).ToList();

            if (targetSubParagraphUnits.Any())
            {
                var extractedLink = _hyperlinkUriExtractorService.ExtractUri(targetSubParagraphUnits);
                relationshipEntity.SetAttribute("Target", extractedLink);
            }
        }

        private bool CanConsume(Entity relationshipEntity, Attribute relationshipIdAttribute, string currentProcessedFile)
        {
            // The && operator evaluates left to right, so the context lookup runs only for
            // non-bookmark entities with a non-empty Id.
            return !HyperlinkIsBookmark(relationshipEntity) && !relationshipIdAttribute.IsEmpty() &&
                           _writerProcessingContext.TargetParagraphUnitsExistForFile(currentProcessedFile);
        }

        /// <summary>
        /// Returns true when the unit's Id metadata is missing or differs from the relationship Id.
        /// Callers negate the result to select matching units.
        /// </summary>
        private bool SubParagrahIdIsNullOrIsDifferentFromRelationshipId(Garletor.FileTypeSupport.Framework.BilingualApi.IParagraphUnit subParagraph, string relationshipId)
        {
            var metadataId = _hyperlinkTagPairWriterService.GetMetadataFromParagraphUnit(subParagraph, "Id");
            return metadataId == null || metadataId != relationshipId;
        }

        /// <summary>
        /// A missing Target counts as a bookmark, as does one starting with '#', such as "#intro".
        /// An empty string is not a bookmark, because FirstOrDefault returns '\0' for it.
        /// </summary>
        private static bool HyperlinkIsBookmark(Entity relationshipEntity)
        {
            var target = relationshipEntity.GetAttributeValue("Target");
            return target == null || target.FirstOrDefault() == '#';
        }
    }
}
