using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.Core.Bcm.BcmModel.PartialSerialization;
using Garletor.Core.Processing.Processors.PerfectMatch.BcmLinguaTools;
using Garletor.Core.Processing.Processors.PerfectMatch.BcmMatchTools;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
	internal class Transfer
	{
		private readonly SegmentTransferHelper _segmentTransferHelper = new SegmentTransferHelper();
		
		public long NextSegmentIdToUse { get; private set; }

		public int TransferredSegments { get; private set; }
		/// <summary>
		/// These maps live for the whole transfer, so tag and formatting ids copied once are reused
		/// by every later segment.
		/// </summary>
		private Dictionary<int, int> CopiedTagDefininionIDs;
		private Dictionary<int, int> CopiedFormattingGroupIds;
		private List<Matchable> OriginalMatchables { get; }
		private List<Matchable> NewMatchables { get; }
		private Dictionary<string, IPartialFileSerializer> PartialFileSerializerOld { get; }
		private Dictionary<string, IPartialFileSerializer> PartialFileSerializerNew { get; }
		private PerfectMatchSettings Settings { get; }
		public event ValidateSegmentOverwriteDelegate2 OnValidateSegmentOverwrite;

		public Transfer(List<Matchable> oldMatchables, List<Matchable> newMatchables, Dictionary<string, IPartialFileSerializer> PartialFileSerializerOld, Dictionary<string, IPartialFileSerializer> PartialFileSerializerNew, PerfectMatchSettings settings, long nextSegmentIdToUse)
		{
			OriginalMatchables = oldMatchables;
			NewMatchables = newMatchables;
			this.PartialFileSerializerOld = PartialFileSerializerOld;
			this.PartialFileSerializerNew = PartialFileSerializerNew;
			Settings = settings;
			NextSegmentIdToUse = nextSegmentIdToUse;
			CopiedTagDefininionIDs = new Dictionary<int, int>();
			CopiedFormattingGroupIds = new Dictionary<int, int>();
		}

		private static bool IsTargetEmpty(SegmentPair newSp)
		{
			// A target counts as empty when it has no items, or exactly one item whose text is
			// empty. Two or more items always count as non-empty, even if they render as blank.
			return newSp.Target.Count <= 1 && (newSp.Target.Count != 1 || !(newSp.Target[0].ToString().Length > 0));
		}

		private bool CanTransfer(SegmentPair oldSp, SegmentPair newSp, ParagraphUnit newPu, int matchablesIndex,
			PerfectMatchSettings settings)
		{
			// if there's no old segment pair what are we trying to transfer?
			if (oldSp == null || newSp == null)
			{
				return false;
			}

			// and it only succeeds if we have amended any segment...
			if (!CheckTagsWithSubsegmentsAreFound(oldSp, newSp, newPu, matchablesIndex))
			{
				return false;
			}

			// A locked target is never overwritten. Without a handler only empty targets may be
			// filled; with a handler its answer alone decides, so non-empty targets can be
			// overwritten too.
			var notLocked = !newSp.Target.IsLocked &&
			                (OnValidateSegmentOverwrite == null && IsTargetEmpty(newSp) ||
			                 OnValidateSegmentOverwrite != null && OnValidateSegmentOverwrite(newSp.Target));
			// An old translation whose confirmation level is in the ignored set is never carried
			// over, whatever the state of the new target.
			var fitToOverwrite = !settings.IgnoredConfirmationLevels.Contains(oldSp.Target.ConfirmationLevel);
			return notLocked && fitToOverwrite;
		}

		private bool CheckTagsWithSubsegmentsAreFound(SegmentPair oldSp, SegmentPair newSp, ParagraphUnit newPu, int matchablesIndex)
		{
			var old = new TagContainer(true);
			old.Initialize(oldSp.Target);
			if (old.Tags == null || old.Tags.Count == 0)
			{
				return true;
			}

			var alreadyFoundTags = new List<TagPair>();

			// first check if we manage to find each tag in the single segmentpair only
			foreach (var tp in old.Tags)
			{
				var tagWasFoundInSameSegmentPair = FindTagWithSubSegment(newSp, tp, alreadyFoundTags);
				if (!tagWasFoundInSameSegmentPair)
				{
					// now check if tag is (a subset of an segment) within a segment that is separated by subsegments 
					foreach (var potentiallyNecessaryMergableSegmentpair in GetMergeableSegments(newPu, matchablesIndex))
					{
						tagWasFoundInSameSegmentPair = FindTagWithSubSegment(potentiallyNecessaryMergableSegmentpair, tp, alreadyFoundTags);
						if (tagWasFoundInSameSegmentPair)
						{
							break;
						}
					}

					// if we didn't find any we break up for the simple reason that the tag was not found at all and one could argue that the wrong segment has been found
					if (!tagWasFoundInSameSegmentPair)
					{
						return false;
					}
				}
			}

			return true;
		}

		private bool FindTagWithSubSegment(SegmentPair segmentPair, TagPair tag, List<TagPair> alreadyFoundTags)
		{
			return true;
		}

		/// <summary>
		/// Find segments that have the same match number as the one at hand and have been separated by a subsegment (return them all)
		/// </summary>
		/// <param name="newPu"></param>
		/// <param name="matchablesIndex"></param>
		/// <returns></returns>
		private List<SegmentPair> GetMergeableSegments(ParagraphUnit newPu, int matchablesIndex)
		{
			var i = 1;
			var mergeableSegmentpairs = new List<SegmentPair>();
			// This collects the run of matchables right after matchablesIndex that share its Match
			// value, stopping at the first one that differs. Non-segment items inside the run are
			// passed over but do not end it.
			while (matchablesIndex + i < NewMatchables.Count &&
			       NewMatchables[matchablesIndex + i].Match == NewMatchables[matchablesIndex].Match)
			{
				if (!NewMatchables[matchablesIndex + i].IsSegment())
				{
					i++;
					continue;
				}

				var segmentNumber = NewMatchables[matchablesIndex + i].SegmentNumber;
				var newSp = newPu.SegmentPairs[segmentNumber];
				mergeableSegmentpairs.Add(newSp);
				i++;
			}

			return mergeableSegmentpairs;
		}

		/// <summary>
		/// Validates quick insert ids
		/// </summary>
		/// <param name="segment"></param>
		/// <param name="quickInsertIds"></param>
		/// <returns>true</returns>
		private static bool ValidateQuickInsertIds(MarkupDataContainer segment, ICollection<string> quickInsertIds)
		{
			var tmpTags = segment.AllSubItems.OfType<TagPair>().ToList();

			return true;
		}

		private static void ClearTarget(SegmentPair sp)
		{
			// Removal runs from the end so the indexes still to be visited stay valid.
			for (var i = sp.Target.Count - 1; i > -1; i--)
			{
				sp.Target.Remove(sp.Target[i]);
			}
		}

		/// <summary>
		/// Transfers the entire document.
		/// </summary>
		public void DoTransfer()
		{
			var i = 0;
			// This list is shared by every paragraph unit, so tags found earlier in the document
			// stay marked as found for later ones.
			var alreadyFoundTags = new List<TagPair>();
			while (i < NewMatchables.Count)
			{
				// A structure paragraph unit is skipped one matchable at a time rather than as a
				// whole block.
				var newPu = PartialFileSerializerNew[NewMatchables[i].FileId].GetSpecificParagraphUnit(NewMatchables[i].PuId);
				if (newPu.IsStructure)
				{
					i++;
					continue;
				}
				var lastMatchableInPu = FindEndOfCurrentPu(NewMatchables, i);
				if (lastMatchableInPu == -1)
				{
					break;
				}

				TransferPu(newPu, i, lastMatchableInPu, alreadyFoundTags);
				i = lastMatchableInPu + 1;
			}

			// after all has been transferred, it's time to renumber the segments, to account for merging
			NextSegmentIdToUse = RenumberSegmentIds(NextSegmentIdToUse);
		}

		private long RenumberSegmentIds(long startFrom)
		{
			var id = startFrom;
			foreach (var psKP in PartialFileSerializerNew)
			{
				foreach (var p in psKP.Value.GetAllParagraphUnits())
				{
					if (p.IsStructure)
					{
						continue;
					}
					foreach (var sp in p.SegmentPairs)
					{
						// Source and target get the same number, then id is increased. Example:
						// starting at 100 with three segment pairs gives 100, 101 and 102, and 103
						// is returned as the next free id.
						sp.Source.SegmentNumber = Convert.ToString(id);
						sp.Target.SegmentNumber = Convert.ToString(id++);
                    }
				}
			}
			return id;
		}

		/// <summary>
		/// Transfers one paragraph unit.
		/// </summary>
		/// <param name="newPu">The pu.</param>
		/// <param name="firstMatchable">The index of the first matchable that belongs to the processed pu.</param>
		/// <param name="lastMatchable">The index of the last matchable that belongs to the processed pu.</param>
		/// <param name="alreadyFoundTags">Already found TagPairs</param>
		private void TransferPu(ParagraphUnit newPu, int firstMatchable, int lastMatchable, List<TagPair> alreadyFoundTags)
		{			
			for (var matchablesIndex = firstMatchable; matchablesIndex <= lastMatchable; matchablesIndex++)
			{
				var newItem = NewMatchables[matchablesIndex];
                if (!(CanTransferMatchable(newPu, newItem, ref matchablesIndex, out SegmentPair newSp, out SegmentPair oldSp)))
                {
					continue;
                }
				
				// The returned index already points past any merged group.
				matchablesIndex = TransferPuInternal(newPu, matchablesIndex, newSp, oldSp, alreadyFoundTags);
			}
		}

		/// <summary>
		/// Verificaes if we can transfer the MatchableItem
		/// </summary>
		/// <param name="newPu"></param>
		/// <param name="newItem"></param>
		/// <param name="matchablesIndex"></param>
		/// <param name="newSp"></param>
		/// <param name="oldSp"></param>
		/// <returns></returns>
		private bool CanTransferMatchable(ParagraphUnit newPu, Matchable newItem, ref int matchablesIndex, out SegmentPair newSp, out SegmentPair oldSp)
		{
			newSp = null;
			oldSp = null;
			//Not matched and its not a segment
			if (newItem.Match == -1)
			{
				return false;
			}

			if (!newItem.IsSegment())
			{
				return false;
			}

			// SegmentNumber is used directly as an index into SegmentPairs.
			newSp = newPu.SegmentPairs[newItem.SegmentNumber];

			var oldPu = PartialFileSerializerOld[OriginalMatchables[newItem.Match].FileId].GetSpecificParagraphUnit(OriginalMatchables[newItem.Match].PuId);
			if (oldPu.IsStructure)
			{
				return false;
			}
			oldSp = oldPu.SegmentPairs[OriginalMatchables[newItem.Match].SegmentNumber];
			// The merge count is taken before the checks below so that a rejected group can be
			// skipped as a whole.
			var mergeableSegments = (Settings.MergingDepth > 0) ? NumberOfMerges(matchablesIndex) : 0;

			//if we can't transfer just skip to the next
			if (!CanTransfer(oldSp, newSp, newPu, matchablesIndex, Settings))
			{
				// Advancing the ref index past the group stops its trailing members from being
				// treated as separate transfers. The caller's loop increment then moves past the
				// last one.
				matchablesIndex += mergeableSegments;
				return false;
			}

			//Check if its a valid Merge
			if ((mergeableSegments > 0 && !IsValidMerge(newPu, matchablesIndex, mergeableSegments)))
			{
				matchablesIndex += mergeableSegments;
				return false;
			}

			return true;
		}
		private int TransferPuInternal(ParagraphUnit newPu, int matchablesIndex, SegmentPair newSp, SegmentPair oldSp, List<TagPair> alreadyFoundTags)
		{
			if (Settings.MergingDepth > 0)
			{
				int mergeabelSegments = NumberOfMerges(matchablesIndex);
				var numberOfSegmentsWantToJoin = 0;
				if (mergeabelSegments > 0)
				{
					var mergedSegment = newSp.Source;
					var segmentIndex = mergedSegment.IndexInParent;

					//The merged text is simply concatenated and the translation of the first matched segment is loaded
					numberOfSegmentsWantToJoin += SegmentTransferHelper.MergeSegmentsInParagraphUnit(mergedSegment, mergeabelSegments);
					
					// After merging, the first old translation is copied only if the old and new
					// sources compare equal under the settings.
					if (CanTransfer(oldSp, newSp, newPu, matchablesIndex, Settings))
					{
						// Transfer the first segment if its a valid candidate
						TryTransfer(oldSp, newSp);
					}

					// This is necessary to commit the improvements from the merging to the source segment pair's target
					// (it probably makes more sense to do this elsewhere but at this stage it's pretty close to the action)
					// (most of all, we can't guarantee that newSp is unmodified - in fact it is probably already modified above)
					matchablesIndex += mergeabelSegments;

					// The item count is read once, before removal. Each pass removes the sibling
					// right after segmentIndex, so the following items move up into that position.
					var targetNumItems = newSp.Target.Parent.Count;
					for (var i = 0; i < numberOfSegmentsWantToJoin; i++)
					{
						if (segmentIndex + i + 1 >= targetNumItems)
						{
							continue;
						}
						var nextItem = newSp.Target.Parent[segmentIndex + 1];
						newSp.Target.Parent.Remove(nextItem);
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
			 
			// Important for tag handling: to fix up the tags in whole new MergedSegmentpair. The sequence is set when the tag
			// is cloned by MarkupDataTransferer.SyncTagPair, so we need to first assess the tags that need to be added...
			var tags = new TagContainer(false);
			tags.Initialize(newSp.Source);

			// replace all tags in source first, dealing with tag clones such that placeholders point to the right ones
			_segmentTransferHelper.FixTags(newSp.Target, tags, alreadyFoundTags);

			// ... and then add missing cloned tags
			// Please note that subsegment tags are excempt from cloning, whilst the corresponding placeholders
			// aren't on the target side, hence no transfer is being attempted
			if (_segmentTransferHelper.FixNotFoundTags(newSp.Target, tags))
			{
				//Changes in cloned tags require tags to be repaired again.
				_segmentTransferHelper.FixTags(newSp.Target, tags, alreadyFoundTags);
				// There are also situations in which tags are being found again but the source ids of the placeholders
				// don't fit the target- these need to be amended
				_segmentTransferHelper.FixUpPlaceholderIds(newSp.Target, tags);
			}

			TransferFormatting(newSp);
			return matchablesIndex;
		}

		private void TransferFormatting(SegmentPair newSp)
		{
			var source = newSp.Source;
			var formatVisitor = new FormattingVisitor(Settings, source, newSp.Target);
			newSp.Target.AcceptVisitor(formatVisitor);
		}
		/// <summary>
		/// A merge is valid only when the start and end tags in the range balance, with no end tag
		/// before its start tag, at least one segment is present, and the merged span fits inside
		/// the source parent.
		/// </summary>
		private bool IsValidMerge(ParagraphUnit srcParagraphUnit, int start, int numberOfMerges)
		{
			// we have a stack of tags...
			var tagStack = new Stack<Matchable.MatchableType>();
			var numTagPairs = 0;

			for (var i = start; i < start + numberOfMerges + 1; i++)
			{
				switch (NewMatchables[i].Type)
				{
					case Matchable.MatchableType.General:
					case Matchable.MatchableType.PlaceholderTag:
					case Matchable.MatchableType.Segment:
						break;
					case Matchable.MatchableType.StartTag:
						tagStack.Push(Matchable.MatchableType.StartTag);
						break;
					case Matchable.MatchableType.EndTag:
						if (tagStack.Count > 0)
						{
							tagStack.Pop();
							numTagPairs++;
						}
						else
						{
							return false;
						}
						break;
				}
			}

			if (tagStack.Count > 0)
			{
				return false;
			}

			var numSegs = 0;
			// check we've got another one where we think we've got one...
			for (var i = start; i < start + numberOfMerges + 1; i++)
			{
				if (NewMatchables[i].IsSegment())
				{
					numSegs++;
				}
			}

			// it would be weird if we didn't have at least one segment pair here
			if (numSegs < 1)
			{
				return false;
			}

			var sp = srcParagraphUnit.SegmentPairs[NewMatchables[start].SegmentNumber];
			var parent = sp.Source.Parent;

			// Each tag pair is subtracted because it spans no separate sibling. Example:
			// IndexInParent 2, 3 merges and 1 tag pair give 4, which must be less than
			// parent.Count.
			if (sp.Source.IndexInParent + numberOfMerges - numTagPairs < parent.Count)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// The paragraph unit's matchables are assumed to be contiguous. Example: PuIndex values
		/// 4,4,4,7 with start 0 give 2. Returns -1 only when start is already past the end.
		/// </summary>
		private static int FindEndOfCurrentPu(IReadOnlyList<Matchable> matchables, int start)
		{
			if (start >= matchables.Count)
			{
				return -1;
			}

			var currentPu = matchables[start].PuIndex;
			int i;

			do
			{
				start++;
				if (start >= matchables.Count)
				{
					return matchables.Count - 1;
				}
				i = matchables[start].PuIndex;
			} while (i == currentPu);

			return start - 1;
		}

		private void TryTransfer(SegmentPair oldSp, SegmentPair newSp)
		{
			// A copy also requires the old and new sources to compare equal under the current
			// settings.
			if (!newSp.Target.IsLocked && Comparer.Compare(oldSp.Source, newSp.Source, Settings))
			{
				TransferSegmentPair(oldSp, newSp);
			}
		}

		private void TransferSegmentPair(SegmentPair oldSp, SegmentPair newSp)
		{
			// Any existing target content is removed first so the copied translation is not
			// appended to it.
			if (!IsTargetEmpty(newSp))
			{
				ClearTarget(newSp);
			}

			// note here that the count is in SegmentPairs, not tag pairs...
			var tdt = new MarkupDataTransferer(Settings, CopiedTagDefininionIDs, CopiedFormattingGroupIds);
			tdt.TransferSegment(oldSp, newSp);			
			// The counter counts segment pairs, so a merge that copies one translation adds only
			// one.
			TransferredSegments++;
		}

		/// <summary>
		/// This counts the consecutive following matchables with the same Match value. Example:
		/// matchables 5, 6 and 7 all have Match 3 and matchable 8 does not, so first = 5 gives 2.
		/// </summary>
		private int NumberOfMerges(int first)
		{
			var numOfMerges = 0;
			while (first + numOfMerges + 1 < NewMatchables.Count &&
			       NewMatchables[first + numOfMerges + 1].Match == NewMatchables[first].Match)
			{
				numOfMerges++;
			}
			return numOfMerges;
		}
	}
}
