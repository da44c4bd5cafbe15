/*
 * Splits a text into highlighted and plain segments for display. Setting TextToHighlight or
 * Highlight rebuilds Segments. An ITextFinder returns the matching chunks, and FillInAllSegments
 * fills the gaps before, between and after them with plain segments, so together the segments
 * cover the whole text in order. Each rebuild replaces Segments with a new collection and raises
 * its change notification.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels
{
    /// <summary>
    /// Character range within a string, given by a start index and a length; equality compares both
    /// values.
    /// </summary>
    public class Chunk
    {
        public Chunk(int start, int length)
        {
            Start = start;
            Length = length;
        }

        public int Start { get; private set; }
        /// <summary>
        /// For Start 6 and Length 3, End is 8; a zero length gives an End one before Start.
        /// </summary>
        public int End => Start + Length - 1; // inclusive
        public int Length { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as Chunk;
            return other != null && Start == other.Start && Length == other.Length;
        }

        public override int GetHashCode()
        {
            return Start ^ Length;
        }
    }

    /// <summary>
    /// One run of text with a flag saying whether it matched; two segments are equal when both text
    /// and flag match.
    /// </summary>
    public class HighlighterSegment
    {
        public HighlighterSegment(string text, bool isHighlighted)
        {
            Text = text;
            IsHighlighted = isHighlighted;
        }

        public string Text { get; private set; }
        public bool IsHighlighted { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as HighlighterSegment;
            return other != null && Text == other.Text && IsHighlighted == other.IsHighlighted;
        }

        public override int GetHashCode()
        {
            return Text.GetHashCode() ^ IsHighlighted.GetHashCode();
        }
    }

    public class HighlighterViewModel : ObservableObject
    {
        private readonly ITextFinder _finder;
        private string _textToHighlight;
        private string _highlight;
        private IEnumerable<HighlighterSegment> _segments;

        public HighlighterViewModel() : this(null)
        {
        }

        public HighlighterViewModel(ITextFinder finder)
        {
            // With no finder given, PrefixTextFinder does the matching.
            _finder = finder ?? new PrefixTextFinder();
            _segments = new List<HighlighterSegment>();
        }

        public IEnumerable<HighlighterSegment> Segments
        {
            get => _segments;
            private set
            {
                _segments = value;
                OnPropertyChanged(nameof(Segments));
            }
        }

        public string TextToHighlight
        {
            get => _textToHighlight;
            set
            {
                _textToHighlight = value;
                OnPropertyChanged(nameof(TextToHighlight));
                UpdateSegments();
            }
        }

        public string Highlight
        {
            get => _highlight;
            set
            {
                _highlight = value;
                OnPropertyChanged(nameof(Highlight));
                UpdateSegments();
            }
        }

        private void UpdateSegments()
        {
            // Empty text gives no segments. Text with no highlight term is one plain segment, so
            // the finder only runs when both are set.
            if (string.IsNullOrEmpty(_textToHighlight))
            {
                Segments = Enumerable.Empty<HighlighterSegment>();
                return;
            }
            if (string.IsNullOrEmpty(_highlight))
            {
                Segments = new List<HighlighterSegment>
                {
                    new HighlighterSegment(_textToHighlight, false)
                };
                return;
            }

            var highlightedChunks = _finder.FindAll(_textToHighlight, _highlight);

            Segments = FillInAllSegments(highlightedChunks);
        }

        private HighlighterSegment CreateSegmentFromChunk(Chunk chunk, bool isHighlighted)
        {
            return new HighlighterSegment(_textToHighlight.Substring(chunk.Start, chunk.Length), isHighlighted);
        }

        /// <summary>
        /// Expects chunks in ascending, non-overlapping order within the text. lastIndexOf holds
        /// the first index not yet covered, and a chunk that starts after it gets a plain gap
        /// segment first. For "hello world" with one chunk (6,3): "hello " is plain, "wor" is
        /// highlighted, lastIndexOf becomes 9, then "ld" is plain.
        /// </summary>
        private List<HighlighterSegment> FillInAllSegments(IEnumerable<Chunk> highlightedChunks)
        {
            var lastIndexOf = 0;
            var segments = new List<HighlighterSegment>();
            foreach (var chunk in highlightedChunks)
            {
                if (lastIndexOf < chunk.Start)
                {
                    segments.Add(CreateSegmentFromChunk(new Chunk(lastIndexOf, chunk.Start - lastIndexOf), false));
                }
                segments.Add(CreateSegmentFromChunk(chunk, true));
                lastIndexOf = chunk.End + 1;
            }
            // Adds the tail after the last chunk, or the whole text when the finder returned no
            // chunks.
            if (lastIndexOf < TextToHighlight.Length)
            {
                segments.Add(CreateSegmentFromChunk(
                    new Chunk(lastIndexOf, TextToHighlight.Length - lastIndexOf), false));
            }
            return segments;
        }
    }
}
