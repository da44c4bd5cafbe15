/*
 * Carries identifiers from a paragraph unit of an original document over to the matching paragraph
 * unit of an updated document. ProcessSegmentsInParagraphUnit first checks that both units carry
 * the same frameworkOriginalParagraphUnitId metadata. It then copies the unit Id, groups each
 * unit's segment pairs by the leading token of their source segment number, and copies source and
 * target Ids between groups that share a key. The two dictionaries are instance state, cleared and
 * refilled on every call, so one copier works on one pair of units at a time.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    public class BcmSegmentDetailsCopier
    {
        public ParagraphUnit OriginalDocumentParagraphUnit { get; private set; }
        public ParagraphUnit UpdatedDocumentParagraphUnit { get; private set; }

        private readonly Dictionary<string, List<SegmentPair>> _originalDocumentSegmentPairs;
        private readonly Dictionary<string, List<SegmentPair>> _updatedDocumentSegmentPairs;

        public BcmSegmentDetailsCopier()
        {
            _originalDocumentSegmentPairs = new Dictionary<string, List<SegmentPair>>();
            _updatedDocumentSegmentPairs = new Dictionary<string, List<SegmentPair>>();
        }

        /// <summary>
        /// Returns false and copies no Ids when the metadata values differ, but by then both
        /// properties already point at the new units and the dictionaries have been emptied.
        /// </summary>
        public bool ProcessSegmentsInParagraphUnit(ParagraphUnit originalDocumentParagraphUnit, ParagraphUnit updatedDocumentParagraphUnit)
        {
            _originalDocumentSegmentPairs.Clear();
            _updatedDocumentSegmentPairs.Clear();

            OriginalDocumentParagraphUnit = originalDocumentParagraphUnit;
            UpdatedDocumentParagraphUnit = updatedDocumentParagraphUnit;

            var ouidOrig = OriginalDocumentParagraphUnit.GetMetadata("frameworkOriginalParagraphUnitId");
            var ouidUpd  = UpdatedDocumentParagraphUnit.GetMetadata("frameworkOriginalParagraphUnitId");

            if (ouidOrig != ouidUpd) return false;

            UpdatedDocumentParagraphUnit.Id = OriginalDocumentParagraphUnit.Id;

            MapIdsToSegmentPairs(OriginalDocumentParagraphUnit.SegmentPairs, _originalDocumentSegmentPairs);
            MapIdsToSegmentPairs(UpdatedDocumentParagraphUnit.SegmentPairs, _updatedDocumentSegmentPairs);

            CopySegmentIds();
            return true;
        }

        private void CopySegmentIds()
        {
            foreach (var originalSegmentNumberIdGroup in _originalDocumentSegmentPairs)
            {
                var segmentID = originalSegmentNumberIdGroup.Key;
                if (_updatedDocumentSegmentPairs.ContainsKey(segmentID))
                {
                    var originalDocumentSegmentPairs = _originalDocumentSegmentPairs[segmentID];
                    var updatedDocumentSegmentPairs = _updatedDocumentSegmentPairs[segmentID];

                    // Groups of unequal size copy only between their first pairs. For example, an
                    // original group "5" with one pair against updated pairs "5 a" and "5 b" gives
                    // "5 a" the original Ids and leaves "5 b" with its own. Keys found in only one
                    // document are skipped.
                    if (originalDocumentSegmentPairs.Count > updatedDocumentSegmentPairs.Count)
                    {
                        // Mapping the first segment only
                        CopySegmentIds(originalDocumentSegmentPairs[0], updatedDocumentSegmentPairs[0]); 
                    }
                    else if (originalDocumentSegmentPairs.Count < updatedDocumentSegmentPairs.Count)
                    {
                        // Mapping the first segment only
                        CopySegmentIds(originalDocumentSegmentPairs[0], updatedDocumentSegmentPairs[0]);
                    }
                    else
                    {
                        // Equal group sizes pair up by position, in the order SegmentPairs
                        // enumerated them.
                        for (var i = 0; i < originalDocumentSegmentPairs.Count; i++)
                        {
                            CopySegmentIds(originalDocumentSegmentPairs[i], updatedDocumentSegmentPairs[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the Ids of the source and target segments change; their content is left as it is.
        /// </summary>
        private void CopySegmentIds(SegmentPair sourceSegmentPair, SegmentPair targetSegmentPair)
        {
            targetSegmentPair.Source.Id = sourceSegmentPair.Source.Id;
            targetSegmentPair.Target.Id = sourceSegmentPair.Target.Id;
        }

        private void MapIdsToSegmentPairs(IEnumerable<SegmentPair> segmentPairs,
            Dictionary<string, List<SegmentPair>> collection)
        {
            foreach (var segmentPair in segmentPairs)
            {
                var id = GetIntegerSegmentNumberPart(segmentPair.Source.SegmentNumber);
                if (collection.ContainsKey(id))
                {
                    collection[id].Add(segmentPair);
                }
                else
                {
                    var coll = new List<SegmentPair>();
                    coll.Add(segmentPair);
                    collection.Add(id, coll);
                }


            }
        }

        /// <summary>
        /// Split always yields at least one element, so "12 a" gives "12", and a number without a
        /// space is returned whole.
        /// </summary>
        private string GetIntegerSegmentNumberPart(string segmentNumber)
        {
            var index = segmentNumber.Split(' ');
            return index[0];
        }
    }
}
