/*
 * Writes conditional-text markers around tag pairs whose start tag content begins with <cns. The
 * first clone of a pair writes a Conditional entity, either by copying the originally collected
 * entities at its StartsAt location or by building one from InCondition_ metadata. The content is
 * then dispatched, and the last clone writes an Unconditional leaf. Pairs flagged as added by the
 * parser get special handling at paragraph boundaries. When one paragraph ends with such an
 * inserted close and the next starts with such an inserted open, both markers are skipped, so the
 * condition runs across the boundary without being closed and reopened. Neighbouring paragraphs
 * come from the shared ParagraphUnitContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal partial class ConditionalTagPairRoute : FilterRoute<TagPairFound>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly EntityWriter _entityWriter;
        private readonly MarkupDataDispatcher _markupDataDispatcher;
        /// <summary>
        /// Resolved only when a neighbouring paragraph's publishable content has to be inspected.
        /// </summary>
        private readonly Lazy<INativeOutputFileProperties> _outputProperties;

        public ConditionalTagPairRoute(ParagraphUnitContext paragraphUnitContext, EntityWriter entityWriter, MarkupDataDispatcher markupDataDispatcher, Lazy<INativeOutputFileProperties> outputProperties)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _entityWriter = entityWriter;
            _markupDataDispatcher = markupDataDispatcher;
            _outputProperties = outputProperties;
        }

        protected override bool CanHandle(TagPairFound message)
        {
            return message.TagPair.StartTagProperties.TagContent.StartsWith("<cns", StringComparison.Ordinal);
        }

        protected override void Handle(TagPairFound message)
        {
            ITagPair tagPair = message.TagPair;
            if (tagPair.IsFirstOfItsClones())
            {
                WriteConditionalEntity(tagPair);
            }

            _markupDataDispatcher.DispatchContentFrom(tagPair);

            if (tagPair.IsLastOfItsClones())
            {
                WriteUnconditionalEntity(tagPair);
            }
        }

        private void WriteConditionalEntity(ITagPair tagPair)
        {
            IStartTagProperties tagProperties = tagPair.StartTagProperties;

            // A parsable StartsAt location means the conditional entity existed in the source. Its
            // original entities are then copied verbatim and no metadata-based entity is built,
            // even for a parser-added pair.
            bool foundLocation = MifMarkupReader.EntityLocation.TryParse(tagProperties.GetMetaData(FilterConstants.StartsAtMetadataKey), out MifMarkupReader.EntityLocation location);
            if (foundLocation)
            {
                WriteConditionalEntityBasedOnLocation(location);
                return;
            }

            bool addedByParser = tagProperties.MetaDataContainsKey(FilterConstants.Conditional.IsAddedByTheParserMetaKey);

            if (addedByParser)
            {
                // This skip pairs with the one in WriteUnconditionalEntity. The previous paragraph
                // left out its parser-inserted Unconditional because this paragraph starts with an
                // inserted conditional, so writing a Conditional here would restate a condition
                // that was never closed.
                bool isFirstInParagraph = IsFirstInParagraph(tagPair);
                bool previousParagraphEndedWithInsertedUnconditional = PreviousParagraphEndedWithInsertedUnconditional();
                if (isFirstInParagraph && previousParagraphEndedWithInsertedUnconditional)
                {
                    return;
                }
            }

            WriteConditionalEntityFromConditionMetadata(tagProperties);
        }

        private void WriteConditionalEntityBasedOnLocation(MifMarkupReader.EntityLocation location)
        {
            IEnumerable<MifMarkupReader.MifEntity> conditional = _paragraphUnitContext.CollectedLeafOrCollectionStartingAt(location);
            _entityWriter.WriteEntities(conditional);

            _entityWriter.WriteEndOfEntityComment("Conditional");
        }

        private void WriteConditionalEntityFromConditionMetadata(IStartTagProperties container)
        {
            _entityWriter.WriteCollectionStartTag("Conditional");

            // Only metadata keys with the InCondition_ prefix count, taken in the container's
            // enumeration order. When there are none, an empty Conditional collection is still
            // written.
            IEnumerable<string> conditions = from x in container.MetaData
                                             where x.Key.StartsWith("InCondition_", StringComparison.Ordinal)
                                             select x.Value;

            foreach (string condition in conditions)
            {
                _entityWriter.WriteQuotedLeafTagFollowedByNewLine("InCondition", condition);
            }

            _entityWriter.WriteCollectionEndTagWithComment("Conditional");
        }

        private void WriteUnconditionalEntity(ITagPair tagPair)
        {
            IEndTagProperties tagProperties = tagPair.EndTagProperties;

            bool addedByParser = tagProperties.MetaDataContainsKey(FilterConstants.Conditional.IsAddedByTheParserMetaKey);

            if (addedByParser)
            {
                // Mirrors the check in WriteConditionalEntity: a parser-inserted close that ends
                // this paragraph is dropped when the next paragraph reopens with a parser-inserted
                // open.
                bool isLastInParagraph = IsLastInParagraph(tagPair);

                bool nextParagraphStartsWithInsertedConditional = NextParagraphStartsWithInsertedConditional();
                if (isLastInParagraph && nextParagraphStartsWithInsertedConditional)
                {
                    return;
                }
            }

            _entityWriter.WriteLeafTagFollowedByNewLine("Unconditional", string.Empty);
        }

        private bool PreviousParagraphEndedWithInsertedUnconditional()
        {
            GarletorParagraphUnit previous = _paragraphUnitContext.PreviousParagraphUnit;
            if (previous == null)
            {
                return false;
            }

            // The previous paragraph is examined in the form GetParagraphContentToPublish returns
            // for the current output properties.
            IAbstractMarkupDataContainer paragraphContentToPublish = _paragraphUnitContext.GetParagraphContentToPublish(previous.ParagraphUnit, _outputProperties.Value);
            // A trailing segment is opened one level so the tag pair closing it can be found. An
            // empty paragraph gives null here and falls through to false.
            if (paragraphContentToPublish.LastOrDefault() is ISegment segment)
            {
                paragraphContentToPublish = segment;
            }

            if (paragraphContentToPublish.LastOrDefault() is ITagPair tagPair)
            {
                // The end tag must be exactly </cns> and also carry the parser-added key; a close
                // authored in the source never matches.
                bool isConditionalUnconditionalTagPair = tagPair.EndTagProperties.TagContent == "</cns>";
                if (isConditionalUnconditionalTagPair && tagPair.EndTagProperties.MetaDataContainsKey(FilterConstants.Conditional.IsAddedByTheParserMetaKey))
                {
                    return true;
                }
            }

            return false;
        }

        private bool NextParagraphStartsWithInsertedConditional()
        {
            GarletorParagraphUnit next = _paragraphUnitContext.NextParagraphUnit;
            if (next == null)
            {
                return false;
            }

            IAbstractMarkupDataContainer paragraphContentToPublish = _paragraphUnitContext.GetParagraphContentToPublish(next.ParagraphUnit, _outputProperties.Value);
            // Uses the same one-level descent into a segment as above, looking at the first item
            // instead of the last.
            if (paragraphContentToPublish.FirstOrDefault() is ISegment segment)
            {
                paragraphContentToPublish = segment;
            }

            if (paragraphContentToPublish.FirstOrDefault() is ITagPair tagPair)
            {
                // Start tags are matched by the same <cns prefix that CanHandle uses.
                bool isConditionalUnconditionalTagPair = tagPair.StartTagProperties.TagContent.StartsWith("<cns", StringComparison.Ordinal);

                if (isConditionalUnconditionalTagPair && tagPair.StartTagProperties.MetaDataContainsKey(FilterConstants.Conditional.IsAddedByTheParserMetaKey))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
