/*
 * Pairs an optional CommentLocation with the list of comments at that place, serialized under the
 * XML type name "Segment". A new instance starts with an empty comment list and a null location.
 */
using System.Xml.Serialization;

namespace Garletor.FileTypeSupport.Filters.Ttx.Comments
{
    [XmlType("Segment")]
    public class CommentSegment : CommentSerializable
    {
        private static readonly XmlSerializer CommentsSerializer = CreateXmlSerializer("Segment", typeof(CommentSegment));

        private CommentLocation _location;
        private Comments _commentList;

        public CommentSegment()
        {
            Comments = new Comments();
            _location = null;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
        public override int GetHashCode()
        {
            // Starts from the base hash and XORs in the location's and the list's hashes, skipping
            // any that are null. With no location, the result is the base hash XOR the list hash.
            int hashCode = base.GetHashCode();

            if (_location != null)
                hashCode ^= _location.GetHashCode();

            if (Comments != null)
                hashCode ^= Comments.GetHashCode();

            return hashCode;
        }

        public CommentLocation Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public Comments Comments
        {
            get { return _commentList; }
            set { _commentList = value; }
        }
    }
}
