using System.Collections.Generic;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.LanguagePlatform.Core;

namespace Garletor.Core.MatchRepair.Core
{
	class TagPlacer
	{
		/// <summary>
		/// Computes how a tag placed around a span in the source TU
		/// segment should be placed in the target segment by determining
		/// which chunks of the TUs are aligned
		/// </summary>
		/// <param name="sourceSegment">Source segment as tokenised</param>
		/// <param name="targetSegment">Target segment as tokenised</param>
		/// <param name="alignments">Alignments between token spans</param>
		/// <param name="sourceEnclosedTokenSpan">Span that is to be
		/// considered the spanned tag pair content</param>
		/// <returns>An explanation of how the content was aligned,
		/// including the span in the target if this has been found.</returns>
		/// <remarks>
		/// The span is 'maximal' in the sense that it should be unaligned only by
		/// artifacts of the token-by-token alignment.
		/// To use this, a caller should enumerate TUs, and, for each
		/// tag pair in the source TU, extract the token
		/// span spanned by the tag pair.
		/// This method can then help determine how to place tags in the target TU.
		/// </remarks>
		internal static TagPlacementResult ComputeTargetTagPairPlacement(Segment sourceSegment,
			Segment targetSegment, LiftAlignedSpanPairSet alignments,
			LiftSpan sourceEnclosedTokenSpan)
		{
			var result = new TagPlacementResult();
			// Adjust the contents of the tag to trim off whitespace at either end
			LiftSpan tagContents = TagPairContents(sourceEnclosedTokenSpan, sourceSegment.Tokens);
			// Null means the span held nothing but whitespace.
			if (tagContents == null)
			{
				result.ResultType = TagPlacementResultType.SourceSpanBad;
				return result;
			}
			var spans = alignments.GetAlignedSpanPairsCoveredBySpan(tagContents, false);
			if (spans.Count == 0)
			{
				result.ResultType = TagPlacementResultType.InsufficientSourceCoverage;
				return result;
			}

			// Merge the source spans of the alignments found, then count how many
			// of the source tokens (ignoring tags and whitespace) they cover.
			// If more than a third of those tokens are not covered, give up.
			var sourceContentExcludingAlignedSpans = new LiftSpanMerger();
			foreach (var p in spans)
			{
				sourceContentExcludingAlignedSpans.AddSpan(p.SourceSpan, 1.0);
			}

			int sourceTokenCount = 0;
			int unalignedSourceTokenCount = 0;
			for (short sti = tagContents.StartIndex; sti <= tagContents.EndIndex; sti++)
			{
				// Tags and whitespace are left out of both counts.
				if(sourceSegment.Tokens[sti].Type != TokenType.Tag && sourceSegment.Tokens[sti].Type != TokenType.Whitespace)
				{
					sourceTokenCount++;
					LiftSpan span = new LiftSpan(sti, 1);
					if (sourceContentExcludingAlignedSpans.Covers(span))
					{
						unalignedSourceTokenCount++;
					}
				}
			}
			int alignedSourceTokenCount = sourceTokenCount - unalignedSourceTokenCount;
			if (alignedSourceTokenCount > (sourceTokenCount / 3))
			{
				// Too few source tokens have been aligned.
				result.ResultType = TagPlacementResultType.InsufficientSourceCoverage;
				return result;
			}

			// Now work out the limits of the target spans
			sourceContentExcludingAlignedSpans.Clear();
			foreach (var p in spans)
			{
				sourceContentExcludingAlignedSpans.AddSpan(p.TargetSpan, 1.0);
			}
			int highestIndex = sourceContentExcludingAlignedSpans.GetHighestIndex();
			int lowestIndex = sourceContentExcludingAlignedSpans.GetLowestIndex();
			// The area runs from the lowest to the highest aligned target index, e.g. 4 to 9 gives
			// length 6.
			int targetSpanLength = highestIndex - lowestIndex + 1;
			LiftSpan fullTargetSpan = new LiftSpan((short)lowestIndex, (short)targetSpanLength);

			// ... and consider the content of the target in this area
			var targetGaps = sourceContentExcludingAlignedSpans.GetInverseSpans(fullTargetSpan.StartIndex, fullTargetSpan.Length);
			int targetTokenCount = 0;
			foreach(var g in targetGaps)
			{
				for(int ti=g.StartIndex; ti<=g.EndIndex; ti++)
				{
					if (targetSegment.Tokens[ti].Type != TokenType.Tag && targetSegment.Tokens[ti].Type != TokenType.Whitespace)
					{
						targetTokenCount++;
					}
				}
			}
			// Gaps may hold at most a third of the area, rounded down, e.g. an area of 7 tokens
			// allows 2 content tokens not covered by any alignment.
			if(targetTokenCount > (targetSpanLength/3))
			{
				// Target segment is too sparse
				result.ResultType = TagPlacementResultType.TargetCoverageTooSparse;
				return result;
			}

			var targetTokens = alignments.GetAlignedSpanPairsCoveredBySpan(fullTargetSpan, true);
			foreach(var p in targetTokens)
			{
				// Any alignment inside the predicted target area whose source lies outside the tag
				// pair span makes the placement ambiguous.
				if(!sourceEnclosedTokenSpan.Covers(p.SourceSpan))
				{
					result.ResultType = TagPlacementResultType.TargetCoverageInconsistent;
					return result;
				}
			}

			result.ResultType = TagPlacementResultType.Success;
			result.PredictedTargetSpan = fullTargetSpan;
			return result;
		}

		/// <summary>
		/// Returns one result per start tag whose AlignmentAnchor is 0, or a single
		/// TUEmptyOrTooLarge result when there is no alignment data at all.
		/// </summary>
		internal static List<TagPlacementResult> GetMissingTargetTagPlacements(Segment sourceSegment,
			Segment targetSegment, LiftAlignedSpanPairSet alignmentData)
		{
			List<Token> sourceTokens = sourceSegment.Tokens;
			List<TagPlacementResult> ret = new List<TagPlacementResult>();

			if (alignmentData.IsEmpty)
			{
				ret.Add(new TagPlacementResult{ResultType = TagPlacementResultType.TUEmptyOrTooLarge});
				return ret;
			}
			// Find all the tags that are starts without end
			List<TagToken> unalignedStartTagTokens = new List<TagToken>();
			sourceTokens.ForEach(x =>
			{
				TagToken t = x as TagToken;
				if (t?.Tag == null)
				{
					return;
				}
				if (t.Tag.Type != TagType.Start)
				{
					return;
				}
				// Start tags already anchored to a target tag are left alone.
				if (t.Tag.AlignmentAnchor != 0)
				{
					return;
				}
				unalignedStartTagTokens.Add(t);
			});
			foreach (TagToken startOrphan in unalignedStartTagTokens)
			{
				// The result is added before any checks so that every orphan start tag gets
				// exactly one entry, even when placement fails.
				TagPlacementResult ti = new TagPlacementResult();
				ret.Add(ti);
				Tag startTag = startOrphan.Tag;
				// Find returns the first end tag with the same Anchor anywhere in the segment,
				// which may lie before the start tag.
				Token endTag = sourceTokens.Find(x =>
				{
					TagToken tr = x as TagToken;
					if (tr == null)
					{
						return false;
					}
					// We only want ends
					if (tr.Tag.Type != TagType.End)
					{
						return false;
					}
					// We only want ends that really match
					if (tr.Tag.Anchor != startTag.Anchor)
					{
						return false;
					}
					return true;
				});
				if (endTag == null)
				{
					ti.ResultType = TagPlacementResultType.SourceEndNotFound;
					continue;
				}
				// Convert the two tags into a span of tokens enclosed by the two tags
				int startIndex = sourceTokens.IndexOf(startOrphan);
				int endIndex = sourceTokens.IndexOf(endTag);
				// An end tag at or before the start tag gives no usable span, so that pair is
				// reported as SourceSpanBad.
				if (startIndex >= endIndex)
				{
					ti.ResultType = TagPlacementResultType.SourceSpanBad;
					continue;
				}
				// The span includes both tag tokens, e.g. start 2 and end 6 give length 5.
				LiftSpan tagPairSourceTokenSpan = new LiftSpan((short)startIndex, (short)(endIndex - startIndex + 1));
				ti.SourceSpan = tagPairSourceTokenSpan;
				// Interrogate the alignment data to find how this tag can be placed in the target TU
				TagPlacementResult lift = ComputeTargetTagPairPlacement(sourceSegment, targetSegment,
					alignmentData, tagPairSourceTokenSpan);
				ti.ResultType = lift.ResultType;
				ti.PredictedTargetSpan = lift.PredictedTargetSpan;
				ti.SourceStartTagToken = startOrphan;
				ti.SourceEndTagToken = (TagToken)endTag;
			}
			return ret;
		}

		/// <summary>
		/// Trims a span inside a start and end tag by removing
		/// whitespace at the ends of the span
		/// </summary>
		/// <param name="tagPairSpan">Original inter-tag span</param>
		/// <param name="tokens">Tokens</param>
		/// <returns>Modified span excluding whitespace, or null if nothing is left</returns>
		private static LiftSpan TagPairContents(LiftSpan tagPairSpan, List<Token> tokens)
		{
			LiftSpan ret = new LiftSpan(tagPairSpan);
			// Start and end are moved inward past whitespace tokens, giving null once the span
			// collapses.
			while (tokens[ret.StartIndex].Type == TokenType.Whitespace)
			{
				ret.StartIndex++;
				ret.Length--;
				if (ret.StartIndex >= ret.EndIndex)
				{
					return null;
				}
			}
			while (tokens[ret.EndIndex].Type == TokenType.Whitespace)
			{
				ret.Length--;
				if (ret.EndIndex < ret.StartIndex)
				{
					return null;
				}
			}
			return ret;
		}
	}
}
