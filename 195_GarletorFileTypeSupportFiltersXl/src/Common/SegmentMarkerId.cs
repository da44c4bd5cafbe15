using System;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    /// <summary>
    /// Identifies a segment marker by its type and value pair.
    /// </summary>
    public class SegmentMarkerId
    {
	    public string Type { get; set; }
	    public string Value { get; set; }

	    public override bool Equals(object obj)
        {
            return Equals(this, obj as SegmentMarkerId);
        }

        public static bool Equals(SegmentMarkerId obj1, SegmentMarkerId obj2)
        {
            // Null on either side, or objects of different runtime types, never compare equal.
            if (object.Equals(null, obj1) || object.Equals(null, obj2) || obj1.GetType() != obj2.GetType())
            {
                return false;
            }

            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            return obj1.Type == obj2.Type && obj1.Value == obj2.Value;
        }

        /// <summary>
        /// Serves as a hash function for this type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Uses both Type and Value, matching Equals, so equal markers give equal hashes.
            return Type.GetHashCode() ^ Value.GetHashCode();
        }
    }
}
