/*
 * Flattens paragraph units into an ordered list of matchables and keeps hash indices over it for
 * the matching strategies. A structure unit becomes one general matchable from its source text;
 * otherwise the visitor walks the source markup. Each segment becomes a matchable hashed by
 * PmHashCalculator, each tag start, end or placeholder one hashed from its tag content, and text
 * outside segments general matchables. That text is buffered and flushed before the next tag or
 * segment and at the end of each unit, so the list follows document order. UseItem and the count
 * and index lookups let callers consume matchables by hash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.Core.Processing.Processors.PerfectMatch.BcmData;
using Environment = System.Environment;
namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmMatchTools
{
    public class MatchingData : BcmVisitor, IMatchablesProvider
    {
        /// <summary>
        /// Ordinal of the paragraph unit being added, stamped on every matchable and advanced after
        /// each unit.
        /// </summary>
        private int _puCounter;
        private readonly PerfectMatchSettings _settings;

        private readonly string _logFilePath;
        /// <summary>
        /// Hash to the number of matchables with that hash not yet consumed through UseItem.
        /// </summary>
        private readonly Dictionary<int, int> _hashCount = new Dictionary<int, int>();
        /// <summary>
        /// Hash to positions in Matchables, in insertion order.
        /// </summary>
        private readonly Dictionary<int, List<int>> _hashIndex = new Dictionary<int, List<int>>();

        /// <summary>
        /// Text met outside segments since the last flush; non-empty means a general matchable is
        /// pending.
        /// </summary>
        private string _contentBetweenSegmentsString = "";
        private readonly string _logFileSeparator = "|";

        public List<Matchable> Matchables { get; } = new List<Matchable>();

        public MatchingData(PerfectMatchSettings settings, string logFilePath = "")
        {
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
            _logFilePath = logFilePath;

            if (!string.IsNullOrEmpty(_logFilePath))
            {
                // Writes a separator hint line; the CSV file is appended to, not replaced.
                File.AppendAllText(_logFilePath, "sep=" + _logFileSeparator + Environment.NewLine);
            }
        }

        public void AddParagraphUnit(ParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.IsStructure)
            {
                // Structure units are not walked, so their tags and text yield no separate
                // matchables.
                var text = paragraphUnit.Source.ToString();
                AddMatchable(text, Matchable.MatchableType.General, paragraphUnit);
            }
            else
            {
                foreach (var markup in paragraphUnit.Source as MarkupDataContainer)
                {
                    markup.AcceptVisitor(this);
                }
            }

            // add matchable for text between segments
            if (_contentBetweenSegmentsString.Length > 0)
            {
                CreateMatchableFromContentOutsideSegments(paragraphUnit);
            }
            _puCounter++;
        }

        private void UpdateHashIndices(int hash)
        {
            if (!_hashIndex.ContainsKey(hash))
            {
                _hashIndex[hash] = new List<int>();
            }
            // Must run right after Matchables.Add, since the new item is taken to be the last one.
            // E.g. with 5 matchables, the one just added gets position 4.
            _hashIndex[hash].Add(Matchables.Count - 1);

            if (_hashCount.TryGetValue(hash, out var checkSum))
            {
                _hashCount[hash] = checkSum + 1;
            }
            else
            {
                _hashCount.Add(hash, 1);
            }
        }

        /// <summary>
        /// One hash per matchable in list order, duplicates included.
        /// </summary>
        public int[] HashKeys()
        {
            var keyList = new List<int>();
            foreach (var matchable in Matchables)
            {
                keyList.Add(matchable.Hash);
            }
            return keyList.ToArray();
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
        /// Consumes one occurrence. The count drops by one but never below zero, and index is
        /// removed by value from the position list unless it is the only entry. E.g. list [3, 7, 9]
        /// with count 3 and UseItem(7, h) leaves [3, 9] and count 2; a list [9] stays [9] while its
        /// count goes to 0.
        /// </summary>
        public void UseItem(int index, int hash)
        {
            DecrementHashCount(hash);

            // Throws KeyNotFoundException for a hash never added.
            var list = _hashIndex[hash];
            if (list.Count > 1)
            {
                list.Remove(index);
            }
        }

        private void DecrementHashCount(int hash)
        {
            if (_hashCount.ContainsKey(hash) && (_hashCount[hash] > 0))
            {
                _hashCount[hash]--;
            }
        }

        /// <summary>
        /// Returns -1 for an unknown hash; otherwise the earliest position still listed, which is
        /// the consumed item once a one-entry list has been used and HashCount is 0.
        /// </summary>
        public int GetFirstIndex(int hashkey)
        {
            var value = -1;
            if (_hashIndex.ContainsKey(hashkey))
            {
                value = _hashIndex[hashkey][0];
            }
            return value;
        }

        public override void VisitCommentContainer(CommentContainer commentMarker)
        {
            VisitChildren(commentMarker);
        }

        /// <summary>
        /// Nothing inside locked content becomes a matchable.
        /// </summary>
        public override void VisitLockedContentContainer(LockedContentContainer lockedContent)
        {
            //we do not match locked content so we just skip this case
        }

        public override void VisitPlaceholderTag(PlaceholderTag tag)
        {
            // add matchable for text before tag
            if (_contentBetweenSegmentsString.Length > 0)
            {
                CreateMatchableFromContentOutsideSegments(tag.ParentParagraphUnit);
            }

            CreateMatchableFromTag(tag.Definition.TagContent, Matchable.MatchableType.PlaceholderTag, tag.ParentParagraphUnit);
        }

        public void VisitRevisionMarker(RevisionContainer revisionMarker)
        {
            VisitChildren(revisionMarker);
        }

        public override void VisitSegment(Segment segment)
        {
            // add matchable for text before segment
            if (_contentBetweenSegmentsString.Length > 0)
            {
                CreateMatchableFromContentOutsideSegments(segment.ParentParagraphUnit);
            }

            // A fresh calculator per segment keeps hash state separate. The segment's content is
            // visited there, not here, so VisitText only collects text outside segments.
            var hashCalculator = new PmHashCalculator(_settings);
            segment.AcceptVisitor(hashCalculator);
            AddMatchable(segment, hashCalculator.HashValue, hashCalculator.HashText);
        }

        public override void VisitTagPair(TagPair tagPair)
        {
            // Start tag, contents and end tag are added in that order, keeping Matchables in
            // document order.
            CreateMatchableFromTag(tagPair.Definition.StartTagContent, Matchable.MatchableType.StartTag, tagPair.ParentParagraphUnit);
            VisitChildren(tagPair);
            CreateMatchableFromTag(tagPair.Definition.EndTagContent, Matchable.MatchableType.EndTag, tagPair.ParentParagraphUnit);
        }

        public override void VisitText(TextMarkup text)
        {
            // Consecutive text runs build one pending string through the markup's ToString().
            _contentBetweenSegmentsString += text;
        }

        public override void VisitStructure(StructureTag structureTag)
        {
            //nothing in here
        }

        public override void VisitRevisionContainer(RevisionContainer revisionContainer)
        {
            //nothing in here
        }

        public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
        {
            //nothing in here
        }

        public override void VisitParagraph(Paragraph paragraph)
        {
            //nothing in here
        }

        public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
        {
        }

        private void VisitChildren(MarkupDataContainer container)
        {
            foreach (var child in container)
            {
                child.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Emits the buffered text as one general matchable and clears the buffer so it is not
        /// emitted twice.
        /// </summary>
        private void CreateMatchableFromContentOutsideSegments(ParagraphUnit paragraphUnit)
        {
            AddMatchable(_contentBetweenSegmentsString, Matchable.MatchableType.General, paragraphUnit);
            _contentBetweenSegmentsString = "";
        }

        private void CreateMatchableFromTag(string tagContent, Matchable.MatchableType type,
            ParagraphUnit paragraphUnit)
        {
            if (_contentBetweenSegmentsString.Length > 0)
            {
                CreateMatchableFromContentOutsideSegments(paragraphUnit);
            }

            // string.GetHashCode is not guaranteed stable across processes, so these hashes are
            // only comparable between collections built in the same run.
            var hash = tagContent.GetHashCode();
            var matchable = new Matchable(tagContent, hash, _puCounter, type, paragraphUnit.Id,
                    paragraphUnit.ParentFileId);
            Matchables.Add(matchable);
            UpdateHashIndices(hash);
        }

        private void AddMatchable(Segment segment, int hash, string textUsedForHash)
        {
            // The matchable holds the annotated segment string, while the hash comes from the
            // calculator's own text, which is what gets logged.
            var matchable = new Matchable(SegmentStringAnnotator.GetAnnotatedString(segment), hash, _puCounter,
                segment.SegmentNumber, segment.ParentParagraphUnit.Id, segment.ParentParagraphUnit.ParentFileId);
            Matchables.Add(matchable);
            Log(matchable, textUsedForHash);
            UpdateHashIndices(hash);
        }

        private void AddMatchable(string text, Matchable.MatchableType type, ParagraphUnit paragraphUnit)
        {
            var hash = text.GetHashCode();
            var matchable = new Matchable(text, hash, _puCounter, type, paragraphUnit.Id, paragraphUnit.ParentFileId);
            Matchables.Add(matchable);
            UpdateHashIndices(hash);
        }

        /// <summary>
        /// Only segment matchables are logged, each as hashed text and hash joined by the
        /// separator.
        /// </summary>
        private void Log(Matchable matchable, string annotatedString)
        {
            if (string.IsNullOrEmpty(_logFilePath))
            {
                return;
            }

            File.AppendAllText(_logFilePath, $"{annotatedString}{_logFileSeparator}{matchable.Hash}{Environment.NewLine}");
        }
    }
}
