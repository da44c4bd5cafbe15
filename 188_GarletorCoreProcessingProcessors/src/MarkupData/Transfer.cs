/*
 * Copies target translations from segments of an original document onto matching segments of a
 * newly parsed one, using two matchable lists in which each new matchable's Match is an index into
 * the original list, or -1. DoTransfer walks the new matchables one paragraph unit at a time, and
 * TransferPu checks each segment with CanTransferMatchable before copying through TryTransfer.
 * Consecutive new matchables that share a Match count as merges and can be joined into one segment
 * before the copy. After a copy, tags in the target are re-linked to the new source and formatting
 * is reapplied. Finally every segment in non-structure paragraphs is renumbered, and
 * TransferredSegments counts the copied pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Processing.Processors.PerfectMatch.LinguaTools;
using Garletor.Core.Processing.Processors.PerfectMatch.MatchTools;
using Garletor.Core.Processing.Processors.Storage;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.Integration.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Matchable = Garletor.Core.Processing.Processors.PerfectMatch.MatchTools.Matchable;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MarkupData
{
	internal class Transfer
	{
		/// <summary>
		/// When a handler is attached, its answer alone decides whether an unlocked new target may
		/// be overwritten; without one, only empty targets are overwritten.
		/// </summary>
		public event ValidateSegmentOverwriteDelegate OnValidateSegmentOverwrite;

		/// <summary>
		/// Quick insert tags in an old target pass only if their ID, converted to the latest ID
		/// format, is in this list.
		/// </summary>
		private readonly List<string> _allowedQuickInsertIds;
		private readonly SegmentTransferHelper _segmentTransferHelper = new SegmentTransferHelper();
		/// <summary>
		/// Buffered paragraph units are read only on first access, which happens inside DoTransfer.
		/// </summary>
		private readonly Lazy<List<IParagraphUnit>> _newParagraphUnits;
		private List<Matchable> OriginalMatchables { get; }
		private List<Matchable> NewMatchables { get; }
		private ParagraphUnitStore OriginalParagraphs { get; }

		private PerfectMatchSettings Settings { get; }

		internal IDocumentItemFactory ItemFactory { get; set; }

		/// <summary>
		/// After DoTransfer this holds one past the last ID assigned by RenumberSegmentIds.
		/// </summary>
		public long NextSegmentIdToUse { get; private set; }
		public int TransferredSegments { get; private set; }

		public Transfer(List<Matchable> oldMatchables, List<Matchable> newMatchables, ParagraphUnitStore originalParagraphs,
			BufferedBilingualContentHandler newParagraphs, PerfectMatchSettings settings, long nextSegmentIdToUse, List<string> allowedQuickInsertIds)
		{
			OriginalMatchables = oldMatchables;
			NewMatchables = newMatchables;
			OriginalParagraphs = originalParagraphs;
			_newParagraphUnits = new Lazy<List<IParagraphUnit>>(() => { return newParagraphs.BufferedParagraphUnits; });
			Settings = settings;
			NextSegmentIdToUse = nextSegmentIdToUse;
			_allowedQuickInsertIds = allowedQuickInsertIds;
		}

		/// <summary>
		/// Empty means no items, or exactly one item whose text is empty; a target with two items
		/// is never empty.
		/// </summary>
		private static bool IsTargetEmpty(ISegmentPair newSp)
		{
			return newSp.Target.Count <= 1 && (newSp.Target.Count != 1 || newSp.Target[0].ToString().Length <= 0);
		}

		private bool CanTransfer(ISegmentPair oldSp, ISegmentPair newSp, IParagraphUnit newPu, int matchablesIndex,
			PerfectMatchSettings settings)
		{
			if (oldSp == null || newSp == null)
			{
				return false;
			}

			if (!CheckTagsWithSubsegmentsAreFound(oldSp, newSp, newPu, matchablesIndex))
			{
				return false;
			}

			// A locked new segment is never overwritten, whatever the handler or target says.
			var bOverwrite = !newSp.Properties.IsLocked &&
							 ((OnValidateSegmentOverwrite == null && IsTargetEmpty(newSp)) ||
							 (OnValidateSegmentOverwrite != null && OnValidateSegmentOverwrite(newSp.Target)));

			// The old segment's confirmation level must not be ignored, and every quick insert in
			// its target must be allowed.
			var bConfirmation = !settings.IgnoredConfirmationLevels.Contains(oldSp.Properties.ConfirmationLevel)
								&& ValidateQuickInsertIds(oldSp.Target, _allowedQuickInsertIds);

			return bOverwrite && bConfirmation;
		}

		/// <summary>
		/// Check if all tags(markup referencing subsegments) are found in trans units
		/// </summary>
		private bool CheckTagsWithSubsegmentsAreFound(ISegmentPair oldSp, ISegmentPair newSp, IParagraphUnit newPu, int matchablesIndex)
		{
			// Tags are read from the old target; with no tags there is nothing to relocate, so the
			// check passes.
			var oldSpTagContainer = new TagContainer(true);
			oldSpTagContainer.Initialize(oldSp.Target);
			if (oldSpTagContainer.Tags == null || !oldSpTagContainer.Tags.Any())
			{
				return true;
			}

			// The list is passed to every lookup and grows with each hit, so later tags are
			// searched knowing earlier matches.
			var alreadyFoundTags = new List<IAbstractTag>();

			foreach (var tag in oldSpTagContainer.Tags)
			{
				// If we don't find the tag in the current segment pair, then try to find it
				// in the merged (similar) segments of the current tu
				bool found = FindTagWithSubSegment(newSp, tag, alreadyFoundTags);
				if (!found)
				{
					// Candidates are the following new matchables with the same Match; if there
					// are none the loop does not run and the transfer is refused.
					var mergedSegments = GetMergeableSegments(newPu, matchablesIndex);

					// If we have no similar segment pairs, we cannot transfer
					foreach (var mergedSegment in mergedSegments)
					{
						var foundTag = FindTagWithSubSegment(mergedSegment, tag, alreadyFoundTags);
						if (foundTag)
						{
							found = true;
							break;
						}
					}

					if (!found)
					{
						return false;
					}
				}
			}

			return true;
		}

		private bool FindTagWithSubSegment(ISegmentPair segmentPair, IAbstractTag tag, List<IAbstractTag> alreadyFoundTags)
		{
			var segmentContainer = new TagContainer(true);
			// The related tag is looked for in the pair's source, not its target.
			segmentContainer.Initialize(segmentPair.Source);

			// we need to move the relation to the new segment pair
			var newTag = segmentContainer.FindRelatedTag(tag, alreadyFoundTags, out _);
			if (newTag == null)
			{
				return false;
			}
			alreadyFoundTags.Add(newTag);

			return true;
		}

		private List<ISegmentPair> GetMergeableSegments(IParagraphUnit newPu, int matchablesIndex)
		{
			// Scanning starts one past the index and stops at the first different Match;
			// non-segment matchables are counted but skipped. Example: Matches [5,5,5,7] from
			// index 0 with a tag at index 1 yields only the segment at index 2.
			int sameMatchCount = 1;

			var mergeableSegments = new List<ISegmentPair>();
			while (matchablesIndex + sameMatchCount < NewMatchables.Count
				   && (NewMatchables[matchablesIndex + sameMatchCount].Match == NewMatchables[matchablesIndex].Match))
			{
				if (!NewMatchables[matchablesIndex + sameMatchCount].IsSegment())
				{
					sameMatchCount++;
					continue;
				}

				var currentSegmentPair = newPu.GetSegmentPair(NewMatchables[matchablesIndex + sameMatchCount].SegmentId);
				mergeableSegments.Add(currentSegmentPair);
				sameMatchCount++;
			}

			return mergeableSegments;
		}

		/// <summary>
		/// Validate Quick inserts inside any text that Editor could accept.
		/// </summary>
		private static bool ValidateQuickInsertIds(IAbstractMarkupDataContainer segment, ICollection<string> allowedQuickInsertIds)
		{
			// Tags that are not quick inserts are ignored, an empty target passes, and the first
			// disallowed quick insert rejects the segment.
			var manager = new QuickInsertDefinitionsManager();
			var segmentTags = segment.AllSubItems.OfType<IAbstractTag>().ToList();
			foreach (var segmentTag in segmentTags)
			{
				//check if it's proper Quick Insert
				var isQuickInsert = manager.IsQuickInsert(segmentTag);
				var isLegacyQuickInsert = segmentTag.TagProperties.TagId.Id.IsLegacyQuickInsert();
				var isAllowedId = allowedQuickInsertIds.Contains(segmentTag.TagProperties.TagId.Id.ToLatestQuickInsertIdFormat());

				if ((isQuickInsert || isLegacyQuickInsert) && !isAllowedId)
				{
					return false;
				}
			}

			return true;
		}

		private static void ClearTarget(ISegmentPair sp)
		{
			// Removing from the last item backwards keeps the remaining indices valid.
			for (int i = sp.Target.Count - 1; i > -1; i--)
			{
				sp.Target.Remove(sp.Target[i]);
			}
		}

		public void DoTransfer()
		{
			var newMatchableIndex = 0;
			// Shared across all paragraphs of one run and handed to the tag fixing after each
			// copy.
			var alreadyFoundTags = new List<IAbstractTag>();
			while (newMatchableIndex < NewMatchables.Count)
			{
				var newPu = _newParagraphUnits.Value[NewMatchables[newMatchableIndex].PuIndex];
				// Structure paragraphs are stepped over one matchable at a time.
				if (newPu.IsStructure)
				{
					newMatchableIndex++;
					continue;
				}

				// Returns the index of the last consecutive matchable with the same PuIndex.
				var lastMatchableIndex = FindEndOfCurrentPu(NewMatchables, newMatchableIndex);
				if (lastMatchableIndex == -1)
				{
					break;
				}

				TransferPu(newPu, newMatchableIndex, lastMatchableIndex, alreadyFoundTags);
				newMatchableIndex = lastMatchableIndex + 1;
			}
			// Renumbering runs after all merges, because merging removes segments and leaves gaps.
			NextSegmentIdToUse = RenumberSegmentIds(NextSegmentIdToUse);
		}

		/// <summary>
		/// IDs are given in document order. Example: startFrom 10 with three segments gives IDs 10,
		/// 11 and 12 and returns 13.
		/// </summary>
		private long RenumberSegmentIds(long startFrom)
		{
			long nextFreeId = startFrom;
			foreach (var paragraphUnit in _newParagraphUnits.Value)
			{
				if (paragraphUnit.IsStructure)
					continue;
				foreach (var segmentPair in paragraphUnit.SegmentPairs)
				{
					segmentPair.Properties.Id = new SegmentId(nextFreeId++);
				}
			}
			return nextFreeId;
		}

		private void TransferPu(IParagraphUnit newPu, int firstMatchable, int lastMatchable, List<IAbstractTag> alreadyFoundTags)
		{
			var i = firstMatchable;
			while (i <= lastMatchable)
			{
				var newItem = NewMatchables[i];
				// On rejection CanTransferMatchable may already have moved i to the last matchable
				// of a merge group, so i++ leaves the whole group.
				if (!CanTransferMatchable(newPu, newItem, ref i, out var newSp, out var oldSp))
				{
					i++;
					continue;
				}

				// Returns the index of the last matchable consumed by a merge.
				i = TransferPuInternal(newPu, i, newSp, oldSp, alreadyFoundTags);
				i++;
			}
		}

		/// <summary>
		/// Validate if matchable can be transferred.
		/// </summary>
		private bool CanTransferMatchable(IParagraphUnit newPu, Matchable newItem, ref int matchablesIndex, out ISegmentPair newSp, out ISegmentPair oldSp)
		{
			newSp = oldSp = null;
			// Match -1 means this new matchable has no counterpart in the original.
			if (newItem.Match == -1)
			{
				return false;
			}
			if (!newItem.IsSegment())
			{
				return false;
			}

			newSp = newPu.GetSegmentPair(newItem.SegmentId);
			// The old paragraph is found through the matched original matchable's PuIndex.
			var oldPu = OriginalParagraphs[OriginalMatchables[newItem.Match].PuIndex];
			if (oldPu.IsStructure)
			{
				return false;
			}

			oldSp = oldPu.GetSegmentPair(OriginalMatchables[newItem.Match].SegmentId);
			// Merges are counted only when merging is enabled; if the pair is rejected, the index
			// skips the group so its later members are not tried one by one.
			var numberOfMerges = Settings.MergingDepth > 0 ? NumberOfMerges(matchablesIndex) : 0;
			if (!CanTransfer(oldSp, newSp, newPu, matchablesIndex, Settings))
			{
				matchablesIndex = matchablesIndex + numberOfMerges;
				return false;
			}

			// A merge is refused unless its tags are balanced and the span fits inside the parent.
			if (numberOfMerges > 0 && !IsValidMerge(newPu, matchablesIndex, numberOfMerges))
			{
				matchablesIndex = matchablesIndex + numberOfMerges;
				return false;
			}
			return true;
		}

		private int TransferPuInternal(IParagraphUnit newPu, int matchablesIndex, ISegmentPair newSp, ISegmentPair oldSp, List<IAbstractTag> alreadyFoundTags)
		{
			if (Settings.MergingDepth > 0)
			{
				var numberOfMerges = NumberOfMerges(matchablesIndex);
				var mergesInParagraphs = 0;

				if (numberOfMerges > 0)
				{
					// merge the segments
					var mergedWith = newSp.Source;
					var indexInParent = mergedWith.IndexInParent;
					// The merged source is the new pair's source; its index is captured first
					// because the merge changes the parent's contents.
					mergesInParagraphs += SegmentTransferHelper.MergeSegmentsInParagraphUnit(mergedWith, numberOfMerges);
					// The merge changed the new segment, so the checks run again, and the target
					// is copied only when the old and new sources compare equal under the settings.
					if (CanTransfer(oldSp, newSp, newPu, matchablesIndex, Settings))
					{
						TryTransfer(oldSp, newSp);
					}

					matchablesIndex += numberOfMerges;
					// Up to mergesInParagraphs items after the target are removed from its parent,
					// each time at indexInParent + 1 because the list shifts left after every
					// removal.
					var parentCount = newSp.Target.Parent.Count;
					for (var i = 0; i < mergesInParagraphs && indexInParent + i + 1 < parentCount; i++)
					{
						var removedItem = newSp.Target.Parent[indexInParent + 1];
						newSp.Target.Parent.Remove(removedItem);
					}
				}
				else
				{
					TryTransfer(oldSp, newSp);
				}
			}
			else
			{
				TryTransfer(oldSp, newSp);
			}
			// Tags are fixed even when TryTransfer copied nothing.
			var tagContainer = new TagContainer(false);
			tagContainer.Initialize(newSp.Source);
			_segmentTransferHelper.FixTags(newSp.Target, tagContainer, alreadyFoundTags);
			// The second FixTags pass and the placeholder ID fix run only when FixNotFoundTags
			// reports a change.
			if (_segmentTransferHelper.FixNotFoundTags(newSp.Target, tagContainer))
			{
				_segmentTransferHelper.FixTags(newSp.Target, tagContainer, alreadyFoundTags);
				_segmentTransferHelper.FixUpPlaceholderIds(newSp.Target, tagContainer);
			}

			TransferFormatting(newSp);
			return matchablesIndex;
		}

		private void TransferFormatting(ISegmentPair newSp)
		{
			var sourceSegment = newSp.Source;
			var formatVisitor = new FormattingVisitor(Settings, sourceSegment, newSp.Target);
			newSp.Target.AcceptVisitor(formatVisitor);
		}

		private bool IsValidMerge(IParagraphUnit srcParagraphUnit, int start, int numberOfMerges)
		{
			// Over the span start to start + numberOfMerges inclusive, each EndTag must close an
			// earlier StartTag and none may stay open. Example: [Segment, StartTag, EndTag] passes
			// with one end tag; [EndTag, Segment] fails.
			var stack = new Stack<Matchable.MatchableType>();
			var numberOfEndTags = 0;
			for (var j = start; j < start + numberOfMerges + 1; j++)
			{
				switch (NewMatchables[j].Type)
				{
					case Matchable.MatchableType.General:
					case Matchable.MatchableType.PlaceholderTag:
					case Matchable.MatchableType.Segment:
						break;
					case Matchable.MatchableType.StartTag:
						stack.Push(Matchable.MatchableType.StartTag);
						break;
					case Matchable.MatchableType.EndTag:
						if (stack.Count > 0)
						{
							stack.Pop();
							numberOfEndTags++;
						}
						else
						{
							return false;
						}
						break;
				}
			}
			if (stack.Count > 0)
			{
				return false;
			}
			// At least one segment must be in the span.
			var numberOfSegments = 0;
			for (var j = start; j < start + numberOfMerges + 1; j++)
			{
				if (NewMatchables[j].IsSegment())
				{
					numberOfSegments++;
				}
			}
			if (numberOfSegments < 1)
			{
				return false;
			}
			var segPair = srcParagraphUnit.GetSegmentPair(NewMatchables[start].SegmentId);
			var parent = segPair.Source.Parent;
			// Closed tag pairs shorten the span in the parent. Example: index 2, three merges and
			// one end tag gives 4, which must be below the parent count.
			if (segPair.Source.IndexInParent + numberOfMerges - numberOfEndTags < parent.Count)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Example: PuIndex values [0,0,1,1,1] give 4 from start 2 and 1 from start 0; -1 only when
		/// start is already past the end.
		/// </summary>
		private static int FindEndOfCurrentPu(IReadOnlyList<Matchable> matchables, int start)
		{
			if (start >= matchables.Count)
			{
				return -1;
			}
			var puIndex = matchables[start].PuIndex;
			do
			{
				start++;
				if (start >= matchables.Count)
				{
					return matchables.Count - 1;
				}
			} while (matchables[start].PuIndex == puIndex);
			return start - 1;
		}

		private void TryTransfer(ISegmentPair oldSp, ISegmentPair newSp)
		{
			// The copy happens only when the old and new sources compare equal under the settings.
			if (!newSp.Properties.IsLocked && Comparer.Compare(oldSp.Source, newSp.Source, Settings))
			{
				TransferSegmentPair(oldSp, newSp);
			}
		}

		private void TransferSegmentPair(ISegmentPair oldSp, ISegmentPair newSp)
		{
			// Existing target content is removed so the copied markup does not mix with it.
			if (!IsTargetEmpty(newSp))
			{
				ClearTarget(newSp);
			}

			var transfererMD = new MarkupDataTransferer(ItemFactory, Settings);
			transfererMD.TransferSegment(oldSp, newSp);
			TransferredSegments++;
		}

		/// <summary>
		/// Counts the immediately following matchables with the same Match. Example: Matches
		/// [3,3,3,4] from index 0 give 2.
		/// </summary>
		private int NumberOfMerges(int first)
		{
			var offset = 0;
			while (first + offset + 1 < NewMatchables.Count && NewMatchables[first + offset + 1].Match == NewMatchables[first].Match)
			{
				offset++;
			}
			return offset;
		}
	}
}
