/*
 * Finds the markup node where a segment's running text first grows past a given prefix. It joins
 * the text of text nodes in document order, including text inside tag pairs and inserted revision
 * markers; other markers, placeholders and locked content add nothing. Locate resets the running
 * text and sets ChangedNode and PositionInText, the offset in that node's text where the prefix
 * ends.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.Translation.FuzzyMatchRepair
{
    class RepairLocator : IMarkupDataVisitor
    {
        private string _string;
        private readonly ISegment _markupDataSegment;
        private bool _found;
        private string _searchPrefix;

        public IAbstractMarkupData ChangedNode
        {
            get;
            private set;
        }

        public int PositionInText
        {
            get;
            private set;
        }
        public RepairLocator(ISegment markupDataSegment)
        {
            _found = false;
             _markupDataSegment = markupDataSegment;
        }
        public bool Locate(string searchPrefix)
        {
            _searchPrefix = searchPrefix;
            VisitChildren();
            // Also true when the whole text equals the prefix exactly; then this call sets no
            // ChangedNode.
            return _found || _searchPrefix == _string;
        }
        void VisitChildren()
        {
            if (_markupDataSegment == null)
            {
                return;
            }

            _string = "";
            _found = false;
            foreach (var item in _markupDataSegment)
            {
                item.AcceptVisitor(this);
                // Stops at the first match so that later nodes cannot replace ChangedNode.
                if (_found) break;
            }
        }
       
        public void VisitTagPair(ITagPair tagPair)
        {
            foreach (var item in tagPair)
            {
                item.AcceptVisitor(this);
                if (_found)
                {
                    // Set again by each enclosing tag pair as the visit unwinds, so the outermost
                    // pair wins.
                    ChangedNode = tagPair;
                    break;
                }
            }
        }
        public void VisitText(IText text)
        {
            var newString = _string + text.Properties.Text;
            // A node must carry at least one character past the prefix.
            if (newString.StartsWith(_searchPrefix) && newString != _searchPrefix)
            {
                ChangedNode = text;
                // Example: running text "ab", node text "cde", prefix "abc" gives "abcde", so the
                // position is 3 - 2 = 1, just after "c".
                PositionInText = _searchPrefix.Length - _string.Length;
                _found = true;
            }
            _string = newString;
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
        }

        public void VisitSegment(ISegment segment)
        {
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Only inserted content counts; text in other revision types is ignored.
            if (revisionMarker.Properties.RevisionType == RevisionType.Insert)
            {
                foreach (var item in revisionMarker)
                {
                    item.AcceptVisitor(this);
                    if (_found) break;
                }
            }
        }
    }
}
