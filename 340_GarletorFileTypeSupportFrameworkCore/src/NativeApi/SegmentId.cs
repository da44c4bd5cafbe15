/*
 * Holds the id as text, whether built from a string or a number; equality and hashing are ordinal
 * on the text, while ordering is numeric when both ids parse as long.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// The id of a segment pair, unique in its paragraph unit.
    /// </summary>
    [Serializable]
    public struct SegmentId : IEquatable<SegmentId>, IComparable<SegmentId>
    {
        public SegmentId(string id)
        {
            Id = id;
        }

        public SegmentId(long id)
        {
            // Invariant culture keeps the text as plain digits; for example, 42 becomes "42".
            Id = id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public string Id { get; set; }

        public bool Equals(SegmentId other) => string.Equals(Id, other.Id, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is SegmentId other && Equals(other);

        public override int GetHashCode() => Id == null ? 0 : Id.GetHashCode();

        /// <summary>
        /// Numeric ids compare by number, others by text.
        /// </summary>
        public int CompareTo(SegmentId other)
        {
            // Numbers sort by value, so "9" comes before "10". If either id is not numeric,
            // ordinal text order applies, so "10" comes before "9a". "007" and "7" compare as 0
            // yet are not Equal.
            if (long.TryParse(Id, out var left) && long.TryParse(other.Id, out var right))
            {
                return left.CompareTo(right);
            }
            return string.CompareOrdinal(Id, other.Id);
        }

        public static bool operator ==(SegmentId left, SegmentId right) => left.Equals(right);

        public static bool operator !=(SegmentId left, SegmentId right) => !left.Equals(right);

        public override string ToString() => Id;
    }
}
