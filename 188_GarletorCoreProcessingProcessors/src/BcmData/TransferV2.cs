/*
 * Copies translations from an old document's segments onto the matching segments of a new
 * document, driven by two matchable lists in which each new matchable's Match value indexes the
 * old list, or is -1 when there is no counterpart. DoTransfer walks the new matchables one
 * paragraph unit at a time: it reads each unit through the new reader, transfers what it can, and
 * hands the unit to the new writer; it then writes file-level data and renumbers every segment id.
 * For each segment, CanTransferMatchable checks target state, quick insert ids, tags and any merge
 * block. TransferPuInternal then merges new source segments where several matchables share one old
 * segment, copies the old target when ComparerV2 finds the sources equal, and repairs tags and
 * formatting. TransferedDefinitions is shared by all transfers of one instance, and
 * NextSegmentIdToUse and TransferredSegments hold the results after DoTransfer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.Core.Bcm.BcmModel.PartialSerialization;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.Core.Processing.Processors.PerfectMatch.BcmLinguaTools;
using Garletor.Core.Processing.Processors.PerfectMatch.BcmMatchTools;
using File = Garletor.Core.Bcm.BcmModel.File;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    internal class TransferV2
    {
        #region private fields

        /// <summary>
        /// Entries of one paragraph unit must be contiguous in NewMatchables, because
        /// FindEndOfCurrentPu ends a unit at the first change of PuIndex; OriginalMatchables is
        /// only reached through Match values.
        /// </summary>
        private List<Matchable> OriginalMatchables { get; }
        private List<Matchable> NewMatchables { get; }

        /// <summary>
        /// All three maps are keyed by file id: the old reader resolves old units and skeletons,
        /// the new reader supplies the units that are edited, and the new writer stores them and is
        /// the source RenumberSegmentIds reads back.
        /// </summary>
        private Dictionary<string, IPartialFileSerializer> PartialFileSerializerOldReader { get; }
        private Dictionary<string, IPartialFileSerializer> PartialFileSerializerNewReader { get; }
        private Dictionary<string, IPartialFileSerializer> PartialFileSerializerNewWriter { get; }
        /// <summary>
        /// Created once and passed to every MarkupDataTransfererV2, so definitions recorded during
        /// one segment's transfer are visible to later ones.
        /// </summary>
        private TransferedDefinitionsV2 TransferedDefinitions { get; }
        private PerfectMatchSettingsV2 Settings { get; }

        #endregion

        #region constructor

        public TransferV2(
            List<Matchable> oldMatchables,
            List<Matchable> newMatchables,
            Dictionary<string, IPartialFileSerializer> PartialFileSerializerOldReader,
            Dictionary<string, IPartialFileSerializer> PartialFileSerializerNewReader,
            Dictionary<string, IPartialFileSerializer> PartialFileSerializerNewWriter,
            PerfectMatchSettingsV2 settings,
            long nextSegmentIdToUse)
        {
            OriginalMatchables = oldMatchables;
            NewMatchables = newMatchables;

            this.PartialFileSerializerOldReader = PartialFileSerializerOldReader;
            this.PartialFileSerializerNewReader = PartialFileSerializerNewReader;
            this.PartialFileSerializerNewWriter = PartialFileSerializerNewWriter;
            Settings = settings;
            NextSegmentIdToUse = nextSegmentIdToUse;

            TransferedDefinitions = new TransferedDefinitionsV2();
        }

        #endregion

        #region properties

        /// <summary>
        /// Holds the starting id until DoTransfer finishes, then the first id not used by the
        /// renumbering.
        /// </summary>
        public long NextSegmentIdToUse { get; private set; }

        /// <summary>
        /// Counts only segments whose old translation was actually copied by TransferSegmentPair.
        /// </summary>
        public int TransferredSegments { get; private set; }

        #endregion

        #region private methods

        /// <summary>
        /// True when the target has no items, or exactly one item whose text is empty; a target of
        /// two items counts as filled even if both render empty.
        /// </summary>
        private static bool IsTargetEmpty(SegmentPair newSp)
        {
            return newSp.Target.Count <= 1 &&
                   (newSp.Target.Count != 1 || !(newSp.Target[0].ToString().Length > 0));
        }

        /// <summary>
        /// Returns true if the old segment can be transferred to the new segment.
        /// </summary>
        /// <param name="oldSp"></param>
        /// <param name="newSp"></param>
        /// <param name="newPu"></param>
        /// <param name="matchablesIndex"></param>
        /// <returns></returns>
        private bool CanTransfer(SegmentPair oldSp, SegmentPair newSp, ParagraphUnit newPu, int matchablesIndex)
        {
            if (oldSp == null || newSp == null) { return false; }

            // The tag check runs first, so segments whose old tags cannot be placed are rejected
            // before any status is looked at.
            if (!CheckTagsWithSubsegmentsAreFound(oldSp, newSp, newPu, matchablesIndex)) { return false; }

            var canTransferNewSegment = CanTransferNewSegment(newSp);
            // The old target's tags are checked against the quick insert ids of the new file's
            // skeleton, not the old one.
            var canTransferOldSegment = CanTransferOldSegment(oldSp, newPu.ParentFile.Skeleton.QuickInsertIds);

            return canTransferNewSegment && canTransferOldSegment;
        }

        private static bool CanTransferNewSegment(SegmentPair newSp)
        {
            // A locked new target is never overwritten; otherwise it must be empty or still
            // untranslated.
            return !newSp.Target.IsLocked && (IsTargetEmpty(newSp) || NotTranslated(newSp));
        }

        private static bool NotTranslated(SegmentPair newSp)
        {
            var confirmationLevel = newSp.Target.ConfirmationLevel;
            var translationOrigin = newSp.Target.TranslationOrigin;
            // Because && binds tighter than ||, Unspecified alone is enough, while Draft also
            // needs an origin of type "not-translated"; Translated and approved targets are kept.
            return confirmationLevel == ConfirmationLevel.Unspecified ||
                   confirmationLevel == ConfirmationLevel.Draft &&
                   translationOrigin != null &&
                   translationOrigin.OriginType == "not-translated";
        }

        private bool CanTransferOldSegment(SegmentPair oldSp,
            IList<string> quickInsertIds)
        {
            if (IsTargetEmpty(oldSp)) { return false; }

            var statusCheckOk = true;
            
            // With PMOnly or PmAndLocked only Translated, ApprovedTranslation or ApprovedSignOff
            // old targets qualify; KeepOriginal accepts any confirmation level.
            if (Settings.SegmentStatusAfterPM == PmStatusV2.PMOnly || Settings.SegmentStatusAfterPM == PmStatusV2.PmAndLocked)
             {
                //Only PM segments, and PM and Lock
                if (oldSp.Target.ConfirmationLevel == ConfirmationLevel.Translated
                         || oldSp.Target.ConfirmationLevel == ConfirmationLevel.ApprovedTranslation
                         || oldSp.Target.ConfirmationLevel == ConfirmationLevel.ApprovedSignOff)
                    statusCheckOk = true;
                else
                    statusCheckOk = false;
                
             }

            var quickInsertIdCheckOk = ValidateQuickInsertIds(oldSp.Target, quickInsertIds);
            return statusCheckOk && quickInsertIdCheckOk;
        }

        private bool CheckTagsWithSubsegmentsAreFound(SegmentPair oldSp, SegmentPair newSp, ParagraphUnit newPu,
            int matchablesIndex)
        {
            // Every tag pair of the old target needs a related tag pair in the new source, or in
            // the source of a following segment tied to the same old segment; a single missing tag
            // rejects the transfer.
            var cta = new TagContainerV2(true);
            cta.Initialize(oldSp.Target);
            if (cta.TagPairs == null || cta.TagPairs.Count == 0) { return true; }

            // Local to this check, so hits recorded here do not affect the document-wide list used
            // later for tag fixing.
            var foundTags = new List<TagPair>();
            foreach (TagPair tag in cta.TagPairs)
            {
                var hasTagWithSubSegment = FindTagWithSubSegment(newSp, tag, foundTags);
                if (!hasTagWithSubSegment)
                {
                    //try to merged segments
                    foreach (var msp in GetMergeableSegments(newPu, matchablesIndex))
                    {
                        hasTagWithSubSegment = FindTagWithSubSegment(msp, tag, foundTags);
                        if (hasTagWithSubSegment) { break; }
                    }

                    if (!hasTagWithSubSegment) { return false; }
                }
            }

            return true;
        }
        /// <summary>
        /// Searches the given source for a tag pair related to the old one, passing the earlier
        /// hits to FindRelatedTagPair; a hit is appended so later searches see it too.
        /// </summary>
        private static bool FindTagWithSubSegment(SegmentPair segmentPair, TagPair tag, List<TagPair> alreadyFoundTags)
        {
            var tc = new TagContainerV2(true);
            tc.Initialize(segmentPair.Source);

            var found = tc.FindRelatedTagPair(tag, alreadyFoundTags, out var wasTagContained);

            if (found == null) { return false; }
            alreadyFoundTags.Add(found);
            return true;
        }

        /// <summary>
        /// Collects the segment pairs of the matchables after matchablesIndex that share its Match
        /// value, skipping tag matchables; with Match values 12,12,12,13 at indices 5 to 8 and
        /// index 6 a tag, it returns only the pair for index 7.
        /// </summary>
        private List<SegmentPair> GetMergeableSegments(ParagraphUnit newPu, int matchablesIndex)
        {
            var next = 1;
            var result = new List<SegmentPair>();
            while (matchablesIndex + next < NewMatchables.Count &&
                   NewMatchables[matchablesIndex + next].Match == NewMatchables[matchablesIndex].Match)
            {
                if (!NewMatchables[matchablesIndex + next].IsSegment()) { next++; }
                else
                {
                    var sn = NewMatchables[matchablesIndex + next].SegmentNumber;
                    var sp = newPu.SegmentPairs[sn];
                    result.Add(sp);
                    next++;
                }
            }

            return result;
        }

        /// <summary>
        /// Tag pairs that carry neither a quick insert id nor a legacy quick insert number are
        /// ignored; any other tag whose id is not in the allowed list fails the whole segment.
        /// </summary>
        private static bool ValidateQuickInsertIds(MarkupDataContainer segment,
            ICollection<string> allowedQuickInsertIds)
        {
            var tagsToCheck = segment.AllSubItems.OfType<TagPair>().ToList();
            
            foreach (var tag in tagsToCheck)
            {
                var hasQuickInsertId = !string.IsNullOrEmpty(tag.Definition.QuickInsertId);
                var isLegacyQuickInsert = QuickInsertIdExtensions.IsLegacyQuickInsert(tag.TagNumber);
                var tagQuickInsertId = tag.GetQuickInsertId();
                
                if (!hasQuickInsertId && !isLegacyQuickInsert) { continue; }
                
                if (!allowedQuickInsertIds.Contains(tagQuickInsertId))
                {
                    return false;
                }
            }

            return true;
        }

        private static void ClearTarget(SegmentPair sp)
        {
            // Removes from the end so the remaining indices stay valid while the list shrinks.
            for (var i = sp.Target.Count - 1; i > -1; i--)
            {
                sp.Target.Remove(sp.Target[i]);
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Transfer segments from all files.
        /// </summary>
        public void DoTransfer()
        {
            // One list for the whole run, handed to every tag fix so tag pairs matched earlier are
            // known to later segments.
            var usedTagPairs = new List<TagPair>();

            var matchableIndex = 0;

            // Keyed by file id so each touched file's data is written once after the loop, however
            // many of its units changed.
            var srcFiles = new Dictionary<string, File>();

            while (matchableIndex < NewMatchables.Count)
            {
                var srcParagraphUnit = PartialFileSerializerNewReader[NewMatchables[matchableIndex].FileId]
                    .GetSpecificParagraphUnit(NewMatchables[matchableIndex].PuId);

                var writer = PartialFileSerializerNewWriter[NewMatchables[matchableIndex].FileId];

                if (srcParagraphUnit.IsStructure)
                {
                    // Structure units carry no segments and are stepped over one matchable at a
                    // time.
                    matchableIndex++;
                }
                else
                {
                    var endOfCurrentPu = FindEndOfCurrentPu(NewMatchables, matchableIndex);
                    // Returns -1 only for an index past the end, which the loop condition already
                    // excludes.
                    if (endOfCurrentPu == -1) { break; }

                    TransferPu(srcParagraphUnit, matchableIndex, endOfCurrentPu, usedTagPairs);
                    srcFiles[srcParagraphUnit.ParentFile.Id] = srcParagraphUnit.ParentFile;
                    // The unit is edited in memory by TransferPu and only then stored through the
                    // writer.
                    writer.UpdateParagraphUnit(srcParagraphUnit);
                    // Jumps past every matchable of the unit just handled.
                    matchableIndex = endOfCurrentPu + 1;
                }
            }

            foreach (var pu in srcFiles)
            {
                PartialFileSerializerNewWriter[pu.Key].UpdateFileDataWithoutParagraphUnits(pu.Value);
            }
            // Runs after all units are written, because renumbering reads the units back from the
            // writers.
            NextSegmentIdToUse = RenumberSegmentIds(NextSegmentIdToUse);
        }

        /// <summary>
        /// Gives source and target of every segment pair in each non-structure unit of every
        /// written file the same consecutive number; from 100 with three segment pairs they get
        /// 100, 101 and 102 and 103 is returned. Files are visited in dictionary order.
        /// </summary>
        private long RenumberSegmentIds(long startFrom)
        {
            var segmentIdCounter = startFrom;
            foreach (var fileProvider in PartialFileSerializerNewWriter.Values)
            {
                for (var puIndex = 0; puIndex < fileProvider.GetParagraphUnitCount(); puIndex++)
                {
                    var pu = fileProvider.GetSpecificParagraphUnit(puIndex);

                    if (pu.IsStructure) { continue; }

                    foreach (var sp in pu.SegmentPairs)
                    {
                        var newNumberAsString = Convert.ToString(segmentIdCounter++);
                        sp.Source.SegmentNumber = newNumberAsString;
                        sp.Target.SegmentNumber = newNumberAsString;
                    }

                    fileProvider.UpdateParagraphUnit(pu);
                }
            }

            return segmentIdCounter;
        }

        #endregion

        #region privates

        private void TransferPu(ParagraphUnit newPu, int firstMatchable, int lastMatchable,
           List<TagPair> alreadyFoundTags)
        {
            //transfer segments
            var currentMatchableIndex = firstMatchable;
            // A failed check may move the index past a merge block through ref, and
            // TransferPuInternal returns the last matchable it consumed, so the increment always
            // moves to the next unhandled matchable.
            while (currentMatchableIndex <= lastMatchable)
            {
                var newItem = NewMatchables[currentMatchableIndex];
                if (!CanTransferMatchable(newPu, newItem, ref currentMatchableIndex, out var newSp, out var oldSp))
                {
                    currentMatchableIndex++;
                    continue;
                }

                currentMatchableIndex = TransferPuInternal(newPu, currentMatchableIndex, newSp, oldSp, alreadyFoundTags);
                currentMatchableIndex++;
            }
        }

        private bool CanTransferMatchable(
            ParagraphUnit newPu,
            Matchable newItem,
            ref int matchablesIndex,
            out SegmentPair newSp,
            out SegmentPair oldSp)
        {
            newSp = null;
            oldSp = null;

            // -1 marks a new matchable with no old counterpart.
            if (newItem.Match == -1) { return false; }
            if (!newItem.IsSegment()) { return false; }

            newSp = newPu.SegmentPairs[newItem.SegmentNumber];
     
            var old = PartialFileSerializerOldReader[OriginalMatchables[newItem.Match].FileId]
                .GetSpecificParagraphUnit(OriginalMatchables[newItem.Match].PuId);
            if (old.IsStructure) { return false; }

            oldSp = old.SegmentPairs[OriginalMatchables[newItem.Match].SegmentNumber];
            // Merges counts the following matchables tied to the same old segment; it stays zero
            // when merging is disabled.
            var merges = Settings.MergingDepth > 0 ? NumberOfMerges(matchablesIndex) : 0;

            if (!CanTransfer(oldSp, newSp, newPu, matchablesIndex))
            {
                // Skips the whole block tied to this old segment, so its members are not tried
                // again one by one.
                matchablesIndex += merges;
                return false;
            }

            // A merge is only allowed if its tags nest, it holds a segment and enough segments
            // follow in the paragraph.
            if (merges > 0 && !IsValidMerge(newPu, matchablesIndex, merges))
            {
                matchablesIndex += merges;
                return false;
            }

            return true;
        }

        private int TransferPuInternal(
            ParagraphUnit newPu,
            int matchablesIndex,
            SegmentPair newSp,
            SegmentPair oldSp,
            List<TagPair> alreadyFoundTags)
        {
            if (Settings.MergingDepth > 0)
            {
                var merges = NumberOfMerges(matchablesIndex);
                var additionalNextSegmentNumber = 0;

                if (merges > 0) //we start with merging segments
                    //so we OVERRIDE existing segperfmatching in favor of 1:N segmatching
                    //and lose any existing segpairs in the range between ourselves and the nth+1
                {
                    var sbs = newSp.Source;
                    var indexNewSp = sbs.IndexInParent;

                    // The helper merges the following source segments into this one and returns
                    // how many extra segments were taken in; that count drives the removal below.
                    additionalNextSegmentNumber +=
                        SegmentTransferHelperV2.MergeSegmentsInParagraphUnit(sbs, merges);

                    // Checked again after the merge; the translation is copied only if the merged
                    // source compares equal to the old one.
                    if (CanTransfer(oldSp, newSp, newPu, matchablesIndex))
                    {
                        TryTransfer(oldSp, newSp);
                    }

                    // The merged matchables are consumed here so TransferPu does not visit them
                    // again.
                    matchablesIndex += merges;

                    // if there are segment pairs following this one, remove them as they are not in the target.
                    var pcount = newSp.Target.Parent.Count;
                    // Removal always hits indexNewSp + 1 because the list shifts after each
                    // Remove; with indexNewSp 2, two extra segments and a count of 6, the item at
                    // index 3 is removed twice.
                    for (var ii = 0; ii < additionalNextSegmentNumber && indexNewSp + ii + 1 < pcount; ++ii)
                    {
                        var nextSegPair = newSp.Target.Parent[indexNewSp + 1];
                        newSp.Target.Parent.Remove(nextSegPair);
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

            // Tags and formatting are fixed even when TryTransfer copied nothing.
            CopySourceToTargetTags(newSp, alreadyFoundTags);

            TransferFormatting(newSp);
            return matchablesIndex;
        }

        /// <summary>
        /// Maps the target's tags onto the new source's tags; if FixNotFoundTags changes anything,
        /// the mapping is redone and placeholder ids are adjusted to the source.
        /// </summary>
        private static void CopySourceToTargetTags(SegmentPair newSp, List<TagPair> alreadyFoundTags)
        {
            // indexing current target tags
            var tagContainer = new TagContainerV2(false);
            tagContainer.Initialize(newSp.Source);

            SegmentTransferHelperV2.FixTags(newSp.Target, tagContainer, alreadyFoundTags, null);

            // remove not found tags
            var fixUpIndexes = SegmentTransferHelperV2.FixNotFoundTags(newSp.Target, tagContainer);
            if (fixUpIndexes)
            {
                SegmentTransferHelperV2.FixTags(newSp.Target, tagContainer, alreadyFoundTags, null);
                SegmentTransferHelperV2.FixUpPlaceholderIds(newSp.Target, tagContainer);
            }
        }

        private void TransferFormatting(SegmentPair newSp)
        {
            Segment srcSegment = newSp.Source;

            var ftv = new FormattingVisitorV2(Settings, srcSegment, newSp.Target);
            newSp.Target.AcceptVisitor(ftv);
        }

        /// <summary>
        /// Checks matchables start to start + numberOfMerges inclusive: an end tag without an open
        /// start tag, or a start tag left open, rejects the merge.
        /// </summary>
        private bool IsValidMerge(ParagraphUnit srcParagraphUnit, int start, int numberOfMerges)
        {
            var trStack = new Stack<Matchable.MatchableType>();
            var closedLocalMarkupsCount = 0;

            for (var i = start; i < start + numberOfMerges + 1; i++)
            {
                switch (NewMatchables[i].Type)
                {
                    case Matchable.MatchableType.General:
                    case Matchable.MatchableType.PlaceholderTag:
                    case Matchable.MatchableType.Segment:
                        break;
                    case Matchable.MatchableType.StartTag:
                        trStack.Push(Matchable.MatchableType.StartTag);
                        break;
                    case Matchable.MatchableType.EndTag:
                        if (trStack.Count > 0)
                        {
                            trStack.Pop();
                            closedLocalMarkupsCount++;
                        }
                        else
                        {
                            //close a tag the current target segment didn't open
                            return false;
                        }

                        break;
                }
            }

            if (trStack.Count > 0)
            { //not all tags were closed
                return false;
            }

            //check that the target segments contains one segment at least
            var j = 0;
            // A block made only of tags and general items cannot be merged into a segment.
            for (var i = start; i < start + numberOfMerges + 1; i++)
            {
                if (NewMatchables[i].IsSegment()) j++;
            }

            if (j < 1)
            {
                return false;
            }

            var sp = srcParagraphUnit.SegmentPairs[NewMatchables[start].SegmentNumber];
            var s = sp.Source.Parent;
            // Closed tag pairs inside the block reduce the number of segments it needs; with index
            // 1, three merges and one closed pair, 1 + 3 - 1 = 3 is below a parent count of 5, so
            // the merge is valid.
            if ((sp.Source.IndexInParent + numberOfMerges - closedLocalMarkupsCount) < s.Count)
            {
                return true;
            }

            //the original segment has not enough following segments to support segment
            //merging
            return false;
        }

        /// <summary>
        /// Returns the last index of the run of matchables sharing the PuIndex at start; with
        /// PuIndex values 0,0,1 and start 0 it returns 1, and it returns -1 only when start is out
        /// of range.
        /// </summary>
        private static int FindEndOfCurrentPu(IReadOnlyList<Matchable> matchables, int start)
        {
            if (start >= matchables.Count) { return -1; }

            var puIndex = matchables[start].PuIndex;
            do
            {
                start++;
                if (start >= matchables.Count) { return matchables.Count - 1; }
            } while (matchables[start].PuIndex == puIndex);

            return start - 1;
        }

        private void TryTransfer(SegmentPair oldSp, SegmentPair newSp)
        {
            // Both skeletons are passed so ComparerV2 can compare the two sources in the context
            // of their own files; the new one comes through the writer.
            var fileSkel1 = PartialFileSerializerOldReader[oldSp.Source.ParentParagraphUnit.ParentFileId].GetFileWithoutParagraphUnits().Skeleton;
            var fileSkel2 = PartialFileSerializerNewWriter[newSp.Source.ParentParagraphUnit.ParentFileId].GetFileWithoutParagraphUnits().Skeleton;
            // The lock is checked again because the target may have changed since CanTransfer.
            if (
                  !newSp.Target.IsLocked &&
                  ComparerV2.Compare(fileSkel1, oldSp.Source, fileSkel2, newSp.Source,
                    Settings))
            {
                TransferSegmentPair(oldSp, newSp);
            }
        }

        /// <summary>
        ///     transfer current segment pair
        /// </summary>
        /// <param name="oldSp"></param>
        /// <param name="newSp"></param>
        private void TransferSegmentPair(SegmentPair oldSp, SegmentPair newSp)
        {
            // A target that is not empty is cleared so the transferer writes onto an empty target.
            if (!IsTargetEmpty(newSp)) { ClearTarget(newSp); } //if updating please clear the old translation
            var transferer = new MarkupDataTransfererV2(Settings, TransferedDefinitions);
            transferer.TransferSegment(oldSp, newSp);
            TransferredSegments++;
        }

        /// <summary>
        /// Counts the consecutive following matchables with the same Match, tags included; Match
        /// values 4,4,4,7 from index 0 give 2.
        /// </summary>
        private int NumberOfMerges(int first)
        {
            var i = 0;
            while (first + i + 1 < NewMatchables.Count
                   && NewMatchables[first + i + 1].Match == NewMatchables[first].Match)
            {
                i++;
            }

            return i;
        }
        #endregion
    }
}
