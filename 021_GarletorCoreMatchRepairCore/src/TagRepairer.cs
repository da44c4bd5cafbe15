using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Garletor.Core.MatchRepair.Core
{
    /// <summary>
    /// Places formatting tag pairs into a translated fragment or segment, using the
    /// source-to-translation word alignment, and rejects results that are not well formed.
    /// </summary>
    public class TagRepairer
    {
        private CultureInfo _sourceCulture;
        private CultureInfo _targetCulture;

        public TagRepairer(CultureInfo sourceCulture, CultureInfo targetCulture)
        {
            _sourceCulture = sourceCulture;
            _targetCulture = targetCulture;
        }

        /// <summary>
        /// A tag token counts as a null tag when it has no tag or its anchor is 0; a token that is
        /// not a tag never does.
        /// </summary>
        private bool IsNullTag(Token token)
        {
            var tagToken = token as TagToken;
            return tagToken != null && (tagToken.Tag == null || tagToken.Tag.Anchor == 0);
        }

        /// <summary>
        /// Remove null tags from the beginning and end of the span in the segment
        /// (if there are any)
        /// </summary>
        /// <param name="span"></param>
        /// <param name="seg"></param>
        /// <returns></returns>
        private LiftSpan RemoveLeadingOrTrailingNullTagTokens(LiftSpan span, Segment seg)
        {
            // Both ends move inward, so the result is a sub-span of the input; if only null tags
            // remain, the check below returns null instead of a span.
            short a = span.StartIndex;
            short z = span.EndIndex;

            while (a < z && IsNullTag(seg.Tokens[a])) a++;
            while (z > a && IsNullTag(seg.Tokens[z])) z--;

            // With a single-token span the loops never run, so this also catches a span that is
            // just one null tag.
            if (IsNullTag(seg.Tokens[a]) || (IsNullTag(seg.Tokens[z]))) return null;

            // Length is inclusive of both ends, e.g. a=2 and z=5 give a span of 4 tokens starting
            // at 2.
            return new LiftSpan(a, (short)(z-a+1));
        }

        /// <summary>
        /// Returns the target tokens with tags added, or null when trimming, alignment adjustment
        /// or placement fails, or when no tag pair was added at all.
        /// </summary>
        public List<Token> AugmentFragmentTranslation(Segment docSegment, FragmentMatchDetails matchDetails, bool addFragmentEnclosures)
        {
            // Get the spans of all the tags in the document segment
            List<LiftSpan> tagSpansInDoc = GetTagSpans(docSegment);

            // Get the alignment data from the match
            var tFinalAlignment = matchDetails.AlignmentData;

            bool success = false;

            // Get the spans for the source and target parts of the match
            var mspan = new LiftSpan(matchDetails.MatchTokenIndex, matchDetails.MatchTokenCount);
            var tspan = new LiftSpan(matchDetails.TranslationTokenIndex, matchDetails.TranslationTokenCount);

            // Remove null tags in the proposal's source if there are any
            mspan = RemoveLeadingOrTrailingNullTagTokens(mspan, matchDetails.Source);
            tspan = RemoveLeadingOrTrailingNullTagTokens(tspan, matchDetails.Target);
            // A null span means the match source or translation held nothing but null tags, so
            // there is nothing to place tags into.
            if (mspan == null || tspan == null) return null;

            // Adjust the alignment data for null tags
            if(!MatchRepairApplication.AdjustForNullTags(matchDetails.Source, matchDetails.Target,
                ref tFinalAlignment,
                new List<LiftSpan> { mspan }, new List<LiftSpan> { tspan }))
            {
                return null;
            }

            // The null-tag adjustment can leave a span with StartIndex -1, which would make the
            // GetRange calls below throw.
            if (mspan.StartIndex == -1 || tspan.StartIndex == -1) return null;

            var modifiedSegment = new Segment(docSegment.Culture);
            modifiedSegment.Tokens = new List<Token>();

            var modifiedSourceSegment = new Segment(docSegment.Culture);
            modifiedSourceSegment.Tokens = new List<Token>();

            var modifiedTargetSegment = new Segment((CultureCode)_targetCulture);
            modifiedTargetSegment.Tokens = new List<Token>();

            var insertPosition = matchDetails.QueryTokenIndex;
            var placementCount = matchDetails.QueryTokenCount;

            // We need to create an extended span to include all the source tags that
            // should be included and tag pairs that are partially included or have
            // unincluded text at the start or end. Do this by finding all
            // source tags that have partial coverage and flagging their corresponding
            // tags as well. Then extend the insertion range as needed to accommodate
            // the tags and their text.
            foreach(var span in tagSpansInDoc)
            {
                // Rebuilt on each pass because earlier tag spans may already have widened the
                // insertion range.
                var segQuerySpan = new LiftSpan(insertPosition, placementCount);
                if(span.Overlaps(segQuerySpan))
                {
                    if(!segQuerySpan.Covers(span))
                    {
                        // Skip tag pairs that enclose the whole range
                        if(span.StartIndex < insertPosition && span.EndIndex > insertPosition + placementCount - 1)
                        {
                            // A pair that encloses the whole range is left out here; it is handled
                            // as a fragment enclosure further down.
                            continue;
                        }

                        var start = insertPosition;
                        var count = placementCount;
                        while(span.StartIndex < start)
                        {
                            // Growing leftward stops at the first significant token and the whole
                            // left extension is undone, so the range never takes in extra content.
                            if(SubsegmentUtilities.IsSignificantForRecall(docSegment.Tokens[start - 1]))
                            {
                                // If a token is significant, stop including more tokens
                                start = insertPosition;
                                count = placementCount;
                                break;
                            }

                            // Otherwise keep including
                            start--;
                            count++;
                        }

                        // The start is committed before growing rightward, so the right-side
                        // checks index from the new start.
                        insertPosition = start;
                        placementCount = count;

                        while(span.EndIndex > insertPosition + count - 1)
                        {
                            if(SubsegmentUtilities.IsSignificantForRecall(
                                docSegment.Tokens[insertPosition + count]))
                            {
                                // If a token is significant stop including more tokens
                                count = placementCount;
                                // Resetting to placementCount keeps the left extension but drops
                                // any partial right extension.
                                break;
                            }

                            // Otherwise keep including
                            count++;
                        }

                        placementCount = count;
                    }
                }
            }

            // Add the span tokens containing the entire proposal range
            List<Token> tokens = docSegment.Tokens.GetRange(insertPosition, placementCount);
            SegmentEditor.InsertTokens(modifiedSegment, tokens);

            // Build a test source span
            var sourceSpanTokens = matchDetails.Source.Tokens.GetRange(mspan.StartIndex, mspan.Length);
            AppendTokens(modifiedSourceSegment, sourceSpanTokens);

            // Add the target tokens to the final segment.
            tokens = matchDetails.Target.Tokens.GetRange(tspan.StartIndex, tspan.Length);
            SegmentEditor.InsertTokens(modifiedTargetSegment, tokens);

            // See how high the tag anchors are.
            // We start anchors at the highest one in the translation plus 1.
            int nextTag = 1;
            foreach(var t in modifiedTargetSegment.Tokens)
            {
                if(t is TagToken tt && tt.Tag != null)
                {
                    nextTag = Math.Max(nextTag, tt.Tag.Anchor + 1);
                }
            }

            // Handle special paired tags that span the entire proposal translation.
            // Eg, source is "A..." and translation is "<1>A...</1>".
            if(tFinalAlignment != null)
            {
                // Only pairs that leave some content outside them count, so tags around the whole
                // fragment are not placed twice.
                var sourceSpans = GetInternalTagSpans(modifiedSegment);
                var transSpans = GetInternalTagSpans(modifiedTargetSegment);
                // Pairs are transferred only when the source has internal pairs and the
                // translation has none.
                if(sourceSpans.Count > 0 && transSpans.Count == 0)
                {
                    // Create index conversion lists for the source
                    List<short> srcFinalIndices = new List<short>();
                    for(short i = 0; i < mspan.Length; ++i)
                    {
                        srcFinalIndices.Add((short)(i + mspan.StartIndex));
                    }

                    // Create index conversion lists for the translation
                    List<short> tgtFinalIndices = new List<short>();
                    for(short i = 0; i < tspan.Length; ++i)
                    {
                        tgtFinalIndices.Add((short)(i + tspan.StartIndex));
                    }

                    var secondSrcConv = new SubsegmentUtilities.RawIndexVsSignificantIndexConverter(srcFinalIndices);
                    var secondTgtConv = new SubsegmentUtilities.RawIndexVsSignificantIndexConverter(tgtFinalIndices);

                    // Convert the alignment set indices
                    LiftAlignedSpanPairSet tInnerRawSrcTranslSet =
                        SubsegmentUtilities.ConvertAlignmentSetIndices(tFinalAlignment, null, null, secondSrcConv, secondTgtConv);


                    // Get the non-tag content indices from each segment
                    List<short> srcIdChangeIndices = SubsegmentUtilities.GetFeatureIndicesOnly(modifiedSegment.Tokens, modifiedSegment.Culture);
                    List<short> idChangeIndices = SubsegmentUtilities.GetFeatureIndicesOnly(sourceSpanTokens, modifiedSegment.Culture);

                    // The raw-to-significant conversion is only meaningful when both sides have
                    // the same number of content tokens.
                    if (srcIdChangeIndices.Count == idChangeIndices.Count)
                    {
                        var rawSrcConv = new SubsegmentUtilities.RawIndexVsSignificantIndexConverter(srcIdChangeIndices);
                        var significantConv = new SubsegmentUtilities.RawIndexVsSignificantIndexConverter(idChangeIndices);

                        var missingTagResults = new List<TagPlacementResult>();

                        foreach(var sourceSpan in sourceSpans)
                        {
                            LiftSpan trSourceSpan = rawSrcConv.RawSpanToTrimmedSignificantSpan(sourceSpan);
                            if(trSourceSpan != null)
                            {
                                LiftSpan modTrSourceSpan = significantConv.SignificantSpanToRawSpan(trSourceSpan);

                                TagPlacementResult missingTagResult =
                                    TagPlacer.ComputeTargetTagPairPlacement(
                                        modifiedSourceSegment, modifiedTargetSegment, tInnerRawSrcTranslSet, modTrSourceSpan);

                                if (missingTagResult.ResultType == TagPlacementResultType.Success)
                                {
                                    // Overwrite the computed start and end tag tokens, since these
                                    // actually belong in the segment span, not the source span
                                    missingTagResult.SourceStartTagToken =
                                        modifiedSegment.Tokens[sourceSpan.StartIndex] as TagToken;
                                    missingTagResult.SourceEndTagToken =
                                        modifiedSegment.Tokens[sourceSpan.EndIndex] as TagToken;

                                    missingTagResults.Add(missingTagResult);
                                }
                            }
                        }

                        short numInserted = 0;
                        var insertedEnds = new List<int>();
                        // Sorting by predicted start (the outer pair first when two start
                        // together) and counting the start tags (numInserted) and the end tags
                        // (insertedEnds, by original position) inserted before a position keeps
                        // later positions valid after earlier insertions, nested pairs included.
                        missingTagResults.Sort((a, b) => a.PredictedTargetSpan.StartIndex != b.PredictedTargetSpan.StartIndex ? a.PredictedTargetSpan.StartIndex.CompareTo(b.PredictedTargetSpan.StartIndex) : b.PredictedTargetSpan.EndIndex.CompareTo(a.PredictedTargetSpan.EndIndex));
                        foreach (TagPlacementResult tagResult in missingTagResults)
                        {
                            // Duplicates are changed so the document segment's tags keep their
                            // original anchors.
                            TagToken startTag = tagResult.SourceStartTagToken.Duplicate() as TagToken;
                            TagToken endTag = tagResult.SourceEndTagToken.Duplicate() as TagToken;
                            startTag.Tag.Anchor = nextTag;
                            endTag.Tag.Anchor = nextTag;

                            ++nextTag;

                            startTag.Text = startTag.Tag.ToString();
                            endTag.Text = endTag.Tag.ToString();

                            SegmentEditor.InsertTokens(modifiedTargetSegment, new List<Token>() { startTag },
                                    (short)(tagResult.PredictedTargetSpan.StartIndex + numInserted + insertedEnds.Count(x => x <= tagResult.PredictedTargetSpan.StartIndex)));
                            ++numInserted;
                            // The +1 places the end tag after the last predicted token;
                            // numInserted already includes the start tag just inserted. An outer
                            // pair's end at the same place stays after this one.
                            SegmentEditor.InsertTokens(modifiedTargetSegment, new List<Token>() { endTag },
                                (short)(tagResult.PredictedTargetSpan.EndIndex + numInserted + insertedEnds.Count(x => x <= tagResult.PredictedTargetSpan.EndIndex) + 1));
                            insertedEnds.Add(tagResult.PredictedTargetSpan.EndIndex + 1);

                            success = true;
                        }
                    }
                }
            }

            // Add complete tag pairs that entirely enclose the match, if any.
            if (addFragmentEnclosures)
            {
                var querySpan = new LiftSpan(matchDetails.QueryTokenIndex, matchDetails.QueryTokenCount);
                foreach (var pairSpan in tagSpansInDoc)
                {
                    if (pairSpan.Covers(querySpan))
                    {
                        var openingEncloser = docSegment.Tokens[pairSpan.StartIndex] as TagToken;

                        // Only add the encloser if there's not already a pair in the translation with
                        // the same ID.
                        if (!modifiedTargetSegment.Tokens.Any(x => x is TagToken && (x as TagToken).Tag.TagID == openingEncloser.Tag.TagID))
                        {
                            TagToken startTag = openingEncloser.Duplicate() as TagToken;
                            TagToken endTag = docSegment.Tokens[pairSpan.EndIndex].Duplicate() as TagToken;
                            startTag.Tag.Anchor = nextTag;
                            startTag.Text = startTag.Tag.ToString();
                            endTag.Tag.Anchor = nextTag;
                            endTag.Text = endTag.Tag.ToString();

                            ++nextTag;

                            // Each enclosure goes at position 0 and at the end, so a later
                            // enclosure ends up outside the earlier ones.
                            SegmentEditor.InsertTokens(modifiedTargetSegment, new List<Token>() { startTag }, 0);
                            AppendTokens(modifiedTargetSegment, new List<Token>() { endTag });

                            success = true;
                        }
                    }
                }
            }

            return success ? modifiedTargetSegment.Tokens : null;
        }

        /// <summary>
        /// As below, over the alignment data a translation unit stores (<see cref="LiftAlignedSpanPairSet.ToBytes"/>).
        /// </summary>
        public static List<TagPlacementResult> GetMissingTargetTagPlacements(Segment sourceSegment, Segment targetSegment, byte[] alignmentData)
        {
            return GetMissingTargetTagPlacements(sourceSegment, targetSegment, LiftAlignedSpanPairSet.FromBytes(alignmentData));
        }

        /// <summary>
        /// Returns null when either segment is invalid or the alignment root lengths do not match
        /// the token counts.
        /// </summary>
        public static List<TagPlacementResult> GetMissingTargetTagPlacements(
            Segment sourceSegment,
            Segment targetSegment,
            LiftAlignedSpanPairSet alignmentData)
        {
            // Check to see if the segments are valid first, before we get their
            // unannotated counterparts and then run the stripped segments
            // through validation, which would produce a false positive.
            if (!SegmentIsValid(sourceSegment) || !SegmentIsValid(targetSegment))
            {
                return null;
            }

            if(!alignmentData.IsEmpty)
            {
                // An empty alignment skips this check and is passed on unchanged.
                if(alignmentData.Root().SourceLength != sourceSegment.Tokens.Count || alignmentData.Root().TargetLength != targetSegment.Tokens.Count)
                {
                    return null;
                }
            }

            return TagPlacer.GetMissingTargetTagPlacements(sourceSegment, targetSegment, alignmentData);
        }

        /// <summary>
        /// Rejects null elements or tokens, tags with anchor 0 or no tag, validator errors and
        /// token spans that do not check out.
        /// </summary>
        internal static bool SegmentIsValid(Segment segment)
        {
            // We require pretty much the situation we get when vetting segments
            // from LiftMatch Providers (native or API consumer implementations).
            // The source and target should be proper segments, properly tokenized
            // and with tags properly anchored (paired tags and standalone tags with anchor=0)
            // and the alignment data needs also to be in proper order and proper segments.
            if(segment?.Elements == null)
            {
                return false;
            }

            if(segment.Tokens == null)
            {
                return false;
            }

            if(segment.Elements.Any(x => x == null))
            {
                return false;
            }

            if(segment.Tokens.Any(x => x == null))
            {
                return false;
            }

            var tags = new List<TagToken>();
            segment.Tokens.ForEach(x => { if(x is TagToken) tags.Add(x as TagToken); });

            // Verify no tags with anchor=0
            if(tags.Any(x => x.Tag == null || x.Tag.Anchor == 0))
            {
                return false;
            }

            // Verify basic well-formedness using the basic validator.
            var result = segment.Validate();
            if(result != ErrorCode.Success)
            {
                return false;
            }

            // Validator doesn't seem to enter tokenspans.
            // Lets test the indices and count anyway.
            return segment.VerifyTokenSpans();
        }

        /// <summary>
        /// Orders the inserts by position; at one position the end tags go before the start tags,
        /// since a pair's end and start never share a position.
        /// </summary>
        /// <param name="placements"></param>
        /// <returns></returns>
        internal static bool SortTagPairInserts(List<ITagPairPlacement> placements)
        {
            // Each start tag must have exactly one end tag with the same anchor, otherwise false
            // is returned and the list is left unsorted.
            if(placements.Any(x => x?.Tag == null))
            {
                return false;
            }

            var startTags = placements.FindAll(x => x.Tag.Type == TagType.Start);
            var pairsMap = new Dictionary<ITagPairPlacement, ITagPairPlacement>();

            // Check for repeated anchors (should never happen) and map start and
            // end tag placements together
            foreach(var startTag in startTags)
            {
                if(startTags.Count(x => x.Tag.Anchor == startTag.Tag.Anchor) > 1)
                {
                    return false;
                }

                var enders = placements.FindAll(x => x.Tag.Anchor == startTag.Tag.Anchor &&
                    x.Tag.Type == TagType.End);

                if(enders.Count != 1)
                {
                    return false;
                }

                // Both directions are mapped so the comparer can look up a partner from either
                // tag.
                pairsMap.Add(startTag, enders[0]);
                pairsMap.Add(enders[0], startTag);
            }

            placements.Sort((a, b) =>
            {
                var result = a.position.CompareTo(b.position);
                if(result != 0) return result;

                if(a.Tag.Type != b.Tag.Type)
                {
                    // At the same position, an end tag goes before a start tag: it closes a pair
                    // that ends just before the pair the start tag opens.
                    if(a.Tag.Type == TagType.End)
                    {
                        return -1;
                    }

                    return 1;
                }

                // tags are the same, try sorting by their partners
                var partnerA = pairsMap[a];
                var partnerB = pairsMap[b];

                var posA = partnerA.position;
                var posB = partnerB.position;
                // Reversed: at the same position, a start tag whose partner lies further away
                // sorts first, so pairs nest instead of crossing.
                result = posB.CompareTo(posA);
                if(result != 0) return result;

                // OK, both positions are the same
                if(a.Tag.Type == TagType.Start)
                {
                    return a.Tag.Anchor.CompareTo(b.Tag.Anchor);
                }

                // Both are end tags, sort by the reverse order of their anchors
                return b.Tag.Anchor.CompareTo(a.Tag.Anchor);
            });

            return true;
        }

        /// <summary>
        /// Returns a copy of the target with the successful placements inserted, or null when the
        /// input or the result is not valid.
        /// </summary>
        public static Segment ApplyTargetTagPlacements(Segment sourceSegment, Segment targetSegment, List<TagPlacementResult> placements)
        {
            // Check to see if the segments are valid first, before we get their
            // unannotated counterparts and then run the stripped segments
            // through validation, which would produce a false positive.
            if (!SegmentIsValid(sourceSegment) || !SegmentIsValid(targetSegment))
            {
                return null;
            }

            Segment updatedTargetSegment = targetSegment.Duplicate();

            // align anchors
            int nextAlignmentAnchor = 1;
            int sourceAnchorOffset = 1;

            // Both calls share nextAlignmentAnchor, so alignment anchors come out above any
            // already used in either segment.
            MatchRepairApplication.GetNextAnchorValues(targetSegment, out sourceAnchorOffset, ref nextAlignmentAnchor);

            int nextTagId;
            MatchRepairApplication.GetNextAnchorValues(sourceSegment, out nextTagId, ref nextAlignmentAnchor);

            var successfulPlacements = placements.FindAll(x => x.ResultType == TagPlacementResultType.Success);

            var tagPairsToInsert = new List<ITagPairPlacement>();

            for (int i = 0; i < successfulPlacements.Count; i++)
            {
                TagPlacementResult mtag = successfulPlacements[i];

                TagToken pairedStartTag = mtag.SourceStartTagToken.Duplicate() as TagToken;
                TagToken pairedEndTag = mtag.SourceEndTagToken.Duplicate() as TagToken;
                pairedStartTag.Tag.Anchor = sourceAnchorOffset;
                pairedEndTag.Tag.Anchor = sourceAnchorOffset;

                // align i.e., set the alignment anchor to the same value
                pairedStartTag.Tag.AlignmentAnchor = nextAlignmentAnchor;
                // Setting the same alignment anchor on the source tag links the new target pair
                // back to it.
                mtag.SourceStartTagToken.Tag.AlignmentAnchor = nextAlignmentAnchor;

                // keep track of the sequence of tag placements
                sourceAnchorOffset++;

                nextAlignmentAnchor++;

                tagPairsToInsert.Add(new TagPairPlacement
                {
                    TagToken = pairedStartTag,
                    Position = mtag.PredictedTargetSpan.StartIndex
                });
                tagPairsToInsert.Add(new TagPairPlacement
                {
                    TagToken = pairedEndTag,
                    Position = mtag.PredictedTargetSpan.EndIndex + 1
                });
            }

            if(!SortTagPairInserts(tagPairsToInsert))
            {
                return null;
            }

            short numInserted = 0;
            foreach (var pair in tagPairsToInsert)
            {
                var tagPlacement = pair as TagPairPlacement;
                // Positions are relative to the original target; adding numInserted makes up for
                // tokens already inserted.
                SegmentEditor.InsertTokens(updatedTargetSegment, new List<Token>() { tagPlacement.TagToken }, (short)(tagPlacement.position + numInserted));
                    numInserted++;
            }

            // The result is checked again because inserted pairs may still produce a segment that
            // is not well formed.
            if(!SegmentIsValid(updatedTargetSegment))
            {
                return null;
            }

            return updatedTargetSegment;
        }

        private static bool AppendTokens(Segment segment, List<Token> tokens)
        {
            return SegmentEditor.InsertTokens(segment, tokens, (short)segment.Tokens.Count);
        }

        /// <summary>
        /// Each start tag is paired with the first end tag that has the same anchor; a pair whose
        /// end comes before its start is skipped.
        /// </summary>
        private List<LiftSpan> GetTagSpans(Segment s)
        {
            var tagTokens = new List<TagToken>();
            s.Tokens.ForEach(x => { if(x is TagToken) tagTokens.Add(x as TagToken); });
            var tagSpans = new List<LiftSpan>();

            foreach (var tagToken in tagTokens)
            {
                // A tag pair will have the same value for the anchors.
                if (tagToken.Tag.Type == TagType.Start)
                {
                    var partner = tagTokens.FirstOrDefault(x => x.Tag.Anchor == tagToken.Tag.Anchor &&
                        x.Tag.Type == TagType.End);

                    if (partner != null)
                    {
                        int startPosition = s.Tokens.IndexOf(tagToken);
                        int endPosition = s.Tokens.IndexOf(partner);
                        if (endPosition > startPosition)
                        {
                            var span = new LiftSpan((short)startPosition, (short)(endPosition - startPosition + 1));
                            tagSpans.Add(span);
                        }
                    }
                }
            }

            return tagSpans;
        }

        private List<LiftSpan> GetInternalTagSpans(Segment s)
        {
            // Get spans for all the pairs.
            // Then go through each pair and see if it contains non-feature tokens.
            // Both source and target should be raw segments so all tokens should
            // be in s.Tokens.

            var spans = GetTagSpans(s);
            var relevantSpans = new List<LiftSpan>();

            // Get the list of significant token indices
            var allSignifIndexes = SubsegmentUtilities.GetFeatureIndicesOnly(s.Tokens, s.Culture);
            foreach(var span in spans)
            {
                // skip self-enclosing tags
                if(span.Length != 2)
                {
                    var spanTokens = s.Tokens.GetRange(span.StartIndex + 1, span.Length - 2);
                    var sigIndices = SubsegmentUtilities.GetFeatureIndicesOnly(spanTokens, s.Culture);

                    // Fewer significant tokens inside than in the whole segment means the pair
                    // does not enclose all of the content.
                    if(sigIndices.Count < allSignifIndexes.Count)
                    {
                        relevantSpans.Add(span);
                    }
                }
            }

            return relevantSpans;
        }

        #region Internal Utility Classes
        internal interface ITagPairPlacement
        {
            int position { get; }
            Tag Tag { get; }
        }

        private class TagPairPlacement : ITagPairPlacement
        {
            public TagToken TagToken;
            public int Position;

            public int position => Position;

            public Tag Tag => TagToken?.Tag;
        }
        #endregion
    }
}
