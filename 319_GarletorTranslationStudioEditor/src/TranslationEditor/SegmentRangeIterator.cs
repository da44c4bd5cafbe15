/*
 * Enumerates the segment container nodes spanned by a content range, from the segment holding the
 * range's first position to the one holding its last. Call GetNext before reading CurrentSegment.
 * The first call resolves both ends by climbing parent nodes, and later calls step forward until
 * the last segment has been returned or no segment follows.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	public class SegmentRangeIterator
	{
		private readonly ContentRange _segmentRange;
		private IAbstractNode _firstNode;
		private IAbstractNode _lastNode;
		private bool _initialised;
		private bool _foundLast;

		public SegmentRangeIterator(ContentRange segmentRange)
		{
			_segmentRange = segmentRange;
			_initialised = false;
			_foundLast = false;
		}

		public ISegmentContainerNode CurrentSegment { get; private set; }

        public bool GetNext()
        {
            if (_foundLast)
                return false;

            if (!_initialised)
            {
                // Climbs from the first position's node to the nearest segment container, itself
                // included; if there is none, the range yields no segments.
                _firstNode = _segmentRange.First.Node;
                while (_firstNode != null)
                {
                    if (_firstNode is ISegmentContainerNode)
                        break;
                    _firstNode = _firstNode.Parent;
                }
                if (_firstNode == null)
                {
                    _foundLast = true;
                    return false;
                }

                // If the last position has no segment container above it, _lastNode stays null and
                // the walk runs on to the document's final segment.
                _lastNode = _segmentRange.Last.Node;
                while (_lastNode != null)
                {
                    if (_lastNode is ISegmentContainerNode)
                        break;
                    _lastNode = _lastNode.Parent;
                }

                CurrentSegment = _firstNode as ISegmentContainerNode;
                if (CurrentSegment == _lastNode)
                    _foundLast = true;

                _initialised = true;
                return true;
            }

            // The segment equal to _lastNode is still returned, and the flag stops the next call,
            // so a range over segments 4 to 6 yields 4, 5, 6.
            CurrentSegment = FilterFrameworkUtilities.FindNextSegmentContainerNode(CurrentSegment);
            if (CurrentSegment == null || CurrentSegment == _lastNode)
                _foundLast = true;

            return CurrentSegment != null;
        }
    }
}
