/*
 * A leaf item that marks a position by its id alone. It adds no text when content is read as a
 * string, and equality and hashing go by the id.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Marks a position in the content by an id; it has no text.
    /// </summary>
    public class LocationMarker : AbstractMarkupData, ILocationMarker
    {
        public LocationMarker(LocationMarkerId markerId)
        {
            MarkerId = markerId;
        }

        public LocationMarkerId MarkerId { get; set; }

        public override void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitLocationMarker(this);

        public override object Clone() => new LocationMarker((LocationMarkerId)MarkerId?.Clone());

        /// <summary>
        /// The type check stops a subclass instance from equaling a plain marker that has the same
        /// id.
        /// </summary>
        public override bool Equals(object obj) => obj is LocationMarker other && other.GetType() == GetType() && Equals(other.MarkerId, MarkerId);

        public override int GetHashCode() => MarkerId?.GetHashCode() ?? 0;

        public override string ToString() => string.Empty;
    }
}
