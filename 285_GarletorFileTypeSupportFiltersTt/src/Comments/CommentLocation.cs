/*
 * Records where a comment is anchored. The range is given as start and end paragraph and offset
 * pairs. It also notes whether the comment sits in a segment's source or target side, what kind of
 * location it is, and a file name, all serialized under the XML type name "Location". A new
 * instance has every number at zero, the segment reference at not-in-segment and the location type
 * at undefined, while the file name stays null. The properties only get and set, so nothing stops
 * an end that comes before its start.
 */
using System.Xml.Serialization;

namespace Garletor.FileTypeSupport.Filters.Ttx.Comments
{
    [XmlType("Location")]
    public class CommentLocation : CommentSerializable
    {
        /// <summary>
        /// Built once when the type is first initialized, with the same element name that the
        /// XmlType attribute gives.
        /// </summary>
        private static readonly XmlSerializer CommentsSerializer = CreateXmlSerializer("Location", typeof(CommentLocation));

        private int _startParagraph;
        private int _startOffset;
        private int _endParagraph;
        private int _endOffset;
        private teSegmentReference _segmentReference;
        private teLocationType _locationType;
        private string _fileName;

        public CommentLocation()
        {
            _startParagraph = 0;
            _startOffset = 0;
            _endParagraph = 0;
            _endOffset = 0;
            _segmentReference = teSegmentReference.teSegmentReferenceNotInSegment;
            _locationType = teLocationType.teLocationTypeUndefined;
        }

        public int StartParagraph
        {
            get { return _startParagraph; }
            set { _startParagraph = value; }
        }

        public int StartOffset
        {
            get { return _startOffset; }
            set { _startOffset = value; }
        }

        public int EndParagraph
        {
            get { return _endParagraph; }
            set { _endParagraph = value; }
        }

        public int EndOffset
        {
            get { return _endOffset; }
            set { _endOffset = value; }
        }

        public teSegmentReference SegmentReference
        {
            get { return _segmentReference; }
            set { _segmentReference = value; }
        }

        public teLocationType LocationType
        {
            get { return _locationType; }
            set { _locationType = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
    }
}
