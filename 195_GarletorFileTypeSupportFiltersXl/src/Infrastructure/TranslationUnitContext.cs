/*
 * Tracks per-trans-unit state for checking that every mrk id in the segmented source also appears
 * in the target, along with whether a target exists and is empty.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    public class TranslationUnitContext
    {
        public List<string> SegSourceMarkerIdList { get; set; }

        public List<string> TargetMarkerIdList { get; set; }

        public bool IsTargetEmpty { get; set; }

        public bool HasTarget { get; set; }

        public bool MustThrowMrkCorrespondenceError { get; set; }

        public string CurrentTransUnitId { get; set; }

        public TranslationUnitContext()
        {
            SegSourceMarkerIdList = new List<string>();
            TargetMarkerIdList = new List<string>();
        }

        public void Initialize()
        {
            // Resets for the next trans-unit; IsTargetEmpty becomes true here, unlike its false
            // default after construction.
            CurrentTransUnitId = string.Empty;
            SegSourceMarkerIdList.Clear();
            TargetMarkerIdList.Clear();
            HasTarget = false;
            IsTargetEmpty = true;
            MustThrowMrkCorrespondenceError = false;
        }

        public string ReturnFirstMrkIdThatThrowsError()
        {
            // Scans in source order: source ids 1, 2, 3 against target ids 1, 3 returns 2 and sets
            // the flag. If every id matches, it returns null and leaves the flag as it was.
            foreach (var id in SegSourceMarkerIdList)
            {
                if (!TargetMarkerIdList.Contains(id))
                {
                    MustThrowMrkCorrespondenceError = true;
                    return id;
                }
            }
            return null;
        }
    }
}
