using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.Core.MatchRepair.Core
{
	/// <summary>
	/// Steps the repairers share when they apply a repair to a proposal's segments.
	/// </summary>
	internal static class MatchRepairApplication
	{
		/// <summary>
		/// Takes the null tags (tag tokens without a tag or with anchor 0) out of the proposal's source and
		/// target, and moves the alignment and the given spans onto the remaining tokens. A span that held
		/// only null tags is left with StartIndex -1. False when the alignment does not fit the segments.
		/// </summary>
		internal static bool AdjustForNullTags(Segment source, Segment target, ref LiftAlignedSpanPairSet alignment,
			List<LiftSpan> sourceSpans, List<LiftSpan> targetSpans)
		{
			if (source?.Tokens == null || target?.Tokens == null)
				return false;
			if (alignment != null && !alignment.IsEmpty
				&& (alignment.Root().SourceLength != source.Tokens.Count || alignment.Root().TargetLength != target.Tokens.Count))
				return false;

			List<short> sourceKept = KeptIndices(source.Tokens);
			List<short> targetKept = KeptIndices(target.Tokens);
			if (sourceKept.Count == source.Tokens.Count && targetKept.Count == target.Tokens.Count)
				return true;

			var sourceConverter = new SubsegmentUtilities.RawIndexVsSignificantIndexConverter(sourceKept);
			var targetConverter = new SubsegmentUtilities.RawIndexVsSignificantIndexConverter(targetKept);
			if (alignment != null && !alignment.IsEmpty)
				alignment = SubsegmentUtilities.ConvertAlignmentSetIndices(alignment, null, null, sourceConverter, targetConverter);
			MoveSpans(sourceSpans, sourceConverter);
			MoveSpans(targetSpans, targetConverter);
			RemoveNullTags(source, sourceKept);
			RemoveNullTags(target, targetKept);
			return true;
		}

		/// <summary>
		/// The next free tag anchor of the segment (1 above its highest), and the next free alignment
		/// anchor, raised above the segment's highest where that is higher.
		/// </summary>
		internal static void GetNextAnchorValues(Segment segment, out int nextAnchor, ref int nextAlignmentAnchor)
		{
			IEnumerable<Tag> tags = segment.Tokens != null
				? segment.Tokens.OfType<TagToken>().Select(t => t.Tag).Where(t => t != null)
				: segment.Elements.OfType<Tag>();
			nextAnchor = 1;
			foreach (Tag tag in tags)
			{
				nextAnchor = Math.Max(nextAnchor, tag.Anchor + 1);
				nextAlignmentAnchor = Math.Max(nextAlignmentAnchor, tag.AlignmentAnchor + 1);
			}
		}

		private static bool IsNullTag(Token token)
		{
			TagToken tagToken = token as TagToken;
			return tagToken != null && (tagToken.Tag == null || tagToken.Tag.Anchor == 0);
		}

		private static List<short> KeptIndices(List<Token> tokens)
		{
			List<short> kept = new List<short>();
			for (short i = 0; i < tokens.Count; i++)
			{
				if (!IsNullTag(tokens[i]))
					kept.Add(i);
			}
			return kept;
		}

		private static void MoveSpans(List<LiftSpan> spans, SubsegmentUtilities.RawIndexVsSignificantIndexConverter converter)
		{
			if (spans == null)
				return;
			foreach (LiftSpan span in spans)
			{
				LiftSpan moved = converter.RawSpanToTrimmedSignificantSpan(span);
				span.StartIndex = moved?.StartIndex ?? -1;
				span.Length = moved?.Length ?? 0;
			}
		}

		private static void RemoveNullTags(Segment segment, List<short> kept)
		{
			List<Token> tokens = kept.Select(i => segment.Tokens[i]).ToList();
			segment.Tokens = new List<Token>();
			SegmentEditor.InsertTokens(segment, tokens, 0);
		}
	}
}
