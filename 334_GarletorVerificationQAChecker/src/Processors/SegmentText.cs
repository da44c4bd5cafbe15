using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Verification.QAChecker.Processors
{
    /// <summary>
    /// The text of a segment as the checks read it: its text items in document order (inside tag pairs, comments,
    /// inserted revisions and locked content; deleted revisions left out), with or without the content of its tags,
    /// and the place in the segment each character of the text comes from.
    /// </summary>
    internal class SegmentText : IMarkupDataVisitor
    {
        private readonly ISegment _segment;
        private readonly StringBuilder _plainText = new StringBuilder();
        private readonly StringBuilder _textWithTags = new StringBuilder();
        private readonly List<KeyValuePair<int, IText>> _texts = new List<KeyValuePair<int, IText>>();

        public SegmentText(ISegment segment)
        {
            _segment = segment;
            if (segment != null)
            {
                VisitChildren(segment);
            }
        }

        /// <summary>
        /// The text without tags.
        /// </summary>
        public string PlainText => _plainText.ToString();

        /// <summary>
        /// The text with the content of its tags where they stand.
        /// </summary>
        public string TextWithTags => _textWithTags.ToString();

        public bool IsEmpty => _plainText.Length == 0;

        /// <summary>
        /// The place in the segment of a character offset in <see cref="PlainText"/>: in the text item that holds it,
        /// or the segment itself when the segment has no text.
        /// </summary>
        public TextLocation GetLocation(int plainTextOffset)
        {
            for (var i = _texts.Count - 1; i >= 0; i--)
            {
                var start = _texts[i].Key;
                if (plainTextOffset >= start)
                {
                    var text = _texts[i].Value;
                    var offset = System.Math.Min(plainTextOffset - start, text.Properties.Text.Length);
                    return new TextLocation(new Location(null, text), offset);
                }
            }
            if (_texts.Count > 0)
            {
                return new TextLocation(new Location(null, _texts[0].Value), 0);
            }
            return _segment == null ? null : new TextLocation((IAbstractMarkupDataContainer)_segment);
        }

        /// <summary>
        /// The place just after a character offset and length in <see cref="PlainText"/>.
        /// </summary>
        public TextLocation GetEndLocation(int plainTextOffset, int length)
        {
            if (length <= 0)
            {
                return GetLocation(plainTextOffset);
            }
            var location = GetLocation(plainTextOffset + length - 1);
            if (location != null && location.Location?.ItemAtLocation is IText)
            {
                location.TextOffset++;
            }
            return location;
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            _textWithTags.Append(tagPair.StartTagProperties?.TagContent);
            VisitChildren(tagPair);
            _textWithTags.Append(tagPair.EndTagProperties?.TagContent);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            _textWithTags.Append(tag.Properties?.TagContent);
        }

        public void VisitText(IText text)
        {
            var value = text.Properties?.Text ?? string.Empty;
            _texts.Add(new KeyValuePair<int, IText>(_plainText.Length, text));
            _plainText.Append(value);
            _textWithTags.Append(value);
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            if (lockedContent.Content != null)
            {
                VisitChildren(lockedContent.Content);
            }
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            if (revisionMarker.Properties == null || revisionMarker.Properties.RevisionType != RevisionType.Delete)
            {
                VisitChildren(revisionMarker);
            }
        }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var item in container)
            {
                item.AcceptVisitor(this);
            }
        }
    }
}
