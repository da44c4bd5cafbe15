/*
 * One item of a flattened document: a segment, a text run or a tag. It carries its hash, its
 * paragraph unit index and Match, which is its partner's index in the other list, or -1 when
 * unpaired.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MatchTools
{
    public class Matchable
    {
        private const int NoMatch = -1;

        public int Hash { get; set; }

        public string Text { get; set; }

        public int PuIndex { get; set; }

        public SegmentId SegmentId { get; set; }

        public MatchableType Type { get; }

        public int Match { get; set; }

        public enum MatchableType
        {
            General,
            PlaceholderTag,
            StartTag,
            EndTag,
            Segment
        }

        public Matchable(string text, int hash, int puIndex, SegmentId segmentId)
        {
            Text = text;
            Hash = hash;
            PuIndex = puIndex;
            Match = NoMatch;
            SegmentId = segmentId;
            Type = MatchableType.Segment;
        }

        public Matchable(string text, int hash, int puIndex, MatchableType type)
        {
            Text = text;
            Hash = hash;
            PuIndex = puIndex;
            Match = NoMatch;
            Type = type;
        }

        public bool IsMatched()
        {
            return Match != NoMatch;
        }

        /// <summary>
        /// Segment status comes from SegmentId.Id, not from Type.
        /// </summary>
        public bool IsSegment()
        {
            return SegmentId.Id != null;
        }

        /// <summary>
        /// Non-segments print as an empty string; unmatched segments omit the match index.
        /// </summary>
        public override string ToString()
        {
            if (IsSegment() && Match == NoMatch)
                return "sid=" + SegmentId + " -        - [text=" + Text + "]";

            if (!IsSegment()) return string.Empty;

            return $"Sid={SegmentId}      match={Match}      [text={Text}]";
        }
    }
}
