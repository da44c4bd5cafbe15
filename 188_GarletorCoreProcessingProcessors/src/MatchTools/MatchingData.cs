/*
 * Flattens paragraph units into Matchables by visiting their markup, and keeps per-hash counts and
 * index lists that strategies consume through UseItem. Text outside segments gathers in a buffer
 * and becomes one General matchable whenever a segment or tag arrives or the unit ends. Segments
 * are hashed with PmHashCalculator, other items with string.GetHashCode. Each matchable records
 * how many units preceded it. With a log path, the constructor writes a "sep=|" header, and each
 * segment's hash text and hash are appended after it.
 */
using Garletor.Core.Processing.Processors.PerfectMatch.MarkupData;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MatchTools
{
    public class MatchingData : IMarkupDataVisitor, IMatchablesProvider
    {
        private readonly PerfectMatchSettings _settings;
        private readonly string _logFilePath;
        private readonly Dictionary<int, int> _hashCount = new Dictionary<int, int>();
        private readonly Dictionary<int, List<int>> _hashIndex = new Dictionary<int, List<int>>();
        private string _contentBetweenSegmentsString = "";
        private int _puCounter;
        private readonly string _logFileSeparator = "|";

        public List<Matchable> Matchables { get; } = new List<Matchable>();

        public MatchingData(PerfectMatchSettings settings, string logFilePath = "")
        {
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
            _logFilePath = logFilePath;
            if (!string.IsNullOrEmpty(_logFilePath))
            {
                File.AppendAllText(_logFilePath, $"sep={_logFileSeparator}{Environment.NewLine}");
            }
        }

        /// <summary>
        /// Structure units become one General matchable built from the whole source text. The final
        /// flush keeps text from carrying into the next unit, and the increment gives that unit a
        /// new PuIndex.
        /// </summary>
        public void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.IsStructure)
            {
                string s = paragraphUnit.Source.ToString();
                AddMatchable(s, Matchable.MatchableType.General);
            }
            else
            {
                foreach (IAbstractMarkupData markupData in paragraphUnit.Source)
                {
                    markupData.AcceptVisitor(this);
                }
            }

            if (_contentBetweenSegmentsString.Length > 0)
                CreateMatchableFromContentOutsideSegments();

            _puCounter++;
        }

        /// <summary>
        /// Must run right after the add, since Count - 1 is taken as the new item's index.
        /// </summary>
        private void UpdateHashIndices(int hash)
        {
            if (!_hashIndex.ContainsKey(hash))
                _hashIndex[hash] = new List<int>();

            _hashIndex[hash].Add(Matchables.Count - 1);

            if (_hashCount.TryGetValue(hash, out var count))
            {
                _hashCount[hash] = count + 1;
            }
            else
            {
                _hashCount.Add(hash, 1);
            }
        }

        /// <summary>
        /// Hashes in list order, the sequence LcsStrategy compares.
        /// </summary>
        public int[] HashKeys()
        {
            var result = new List<int>();
            foreach (Matchable t in Matchables)
                result.Add(t.Hash);

            return result.ToArray();
        }

        public int HashCount(int hashvalue)
        {
            var count = 0;

            if (_hashCount.ContainsKey(hashvalue))
            {
                count = _hashCount[hashvalue];
            }

            return count;
        }

        /// <summary>
        /// Marks one occurrence as used: the count never drops below zero, and an index leaves the
        /// list only while others remain, so GetFirstIndex still finds one. A hash that was never
        /// added throws KeyNotFoundException.
        /// </summary>
        public void UseItem(int index, int hash)
        {
            DecrementHashCount(hash);

            var indexlist = _hashIndex[hash];
            if (indexlist.Count > 1)
                indexlist.Remove(index);
        }

        private void DecrementHashCount(int hash)
        {
            if (_hashCount.ContainsKey(hash) && _hashCount[hash] > 0)
                _hashCount[hash]--;
        }

        /// <summary>
        /// First index still listed for the hash, or -1 when the hash is unknown.
        /// </summary>
        public int GetFirstIndex(int hashkey)
        {
            int index = -1;

            if (_hashIndex.ContainsKey(hashkey))
            {
                index = _hashIndex[hashkey][0];
            }
            return index;
        }

        #region visitor methods

        /// <summary>
        /// Markers add nothing themselves; their children feed the same buffer and list.
        /// </summary>
        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        /// <summary>
        /// Location markers and locked content produce no matchable.
        /// </summary>
        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            if (_contentBetweenSegmentsString.Length > 0)
                CreateMatchableFromContentOutsideSegments();

            CreateMatchableFromTag(tag.Properties, Matchable.MatchableType.PlaceholderTag);
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            VisitChildren(revisionMarker);
        }

        /// <summary>
        /// Segment children are not visited, so segment text never enters the buffer. Flushing
        /// first keeps list order equal to document order.
        /// </summary>
        public void VisitSegment(ISegment segment)
        {
            if (_contentBetweenSegmentsString.Length > 0)
                CreateMatchableFromContentOutsideSegments();

            var calculator = new PmHashCalculator(_settings);
            segment.AcceptVisitor(calculator);

            AddMatchable(segment, calculator.HashValue, calculator.HashText);
        }

        private void CreateMatchableFromContentOutsideSegments()
        {
            AddMatchable(_contentBetweenSegmentsString, Matchable.MatchableType.General);
            _contentBetweenSegmentsString = "";
        }

        /// <summary>
        /// Text holds the annotated segment string, while the log records the text that was hashed.
        /// </summary>
        private void AddMatchable(ISegment segment, int hash, string textUsedForHash)
        {
            var matchable = new Matchable(SegmentStringAnnotator.GetAnnotatedString(segment), hash, _puCounter, segment.Properties.Id);

            Matchables.Add(matchable);

            Log(matchable, textUsedForHash);

            UpdateHashIndices(hash); 
        }

        private void AddMatchable(string text, Matchable.MatchableType type)
        {
            var hash = text.GetHashCode();
            var matchable = new Matchable(text, hash, _puCounter, type);
            
            Matchables.Add(matchable);

            UpdateHashIndices(hash);
        }

        private void CreateMatchableFromTag(IAbstractBasicTagProperties tagProperties, Matchable.MatchableType type)
        {
            if (_contentBetweenSegmentsString.Length > 0)
                CreateMatchableFromContentOutsideSegments();

            var hash = tagProperties.TagContent.GetHashCode();
            var matchable = new Matchable(tagProperties.TagContent, hash, _puCounter, type);

            Matchables.Add(matchable);

            UpdateHashIndices(hash);
        }

        /// <summary>
        /// Text inside the pair is flushed as its own General matchable when the end tag arrives.
        /// </summary>
        public void VisitTagPair(ITagPair tagPair)
        {
            CreateMatchableFromTag(tagPair.StartTagProperties, Matchable.MatchableType.StartTag);
            VisitChildren(tagPair);
            CreateMatchableFromTag(tagPair.EndTagProperties, Matchable.MatchableType.EndTag);
        }

        public void VisitText(IText text)
        {
            _contentBetweenSegmentsString += text;
        }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (IAbstractMarkupData markupData in container)
            {
                markupData.AcceptVisitor(this);
            }
        }

        #endregion
        private void Log(Matchable matchable, string annotatedString)
        {
            if (string.IsNullOrEmpty(_logFilePath))
                return;

            File.AppendAllText(_logFilePath, $"{annotatedString}{_logFileSeparator}" +
                $"{matchable.Hash}" +
                $"{Environment.NewLine}");
        }
    }
}
