/*
 * Wraps a string id, so a default value has a null Id; equality is ordinal on that string.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// The id of a paragraph unit, unique in its file.
    /// </summary>
    [Serializable]
    public struct ParagraphUnitId : IEquatable<ParagraphUnitId>
    {
        public ParagraphUnitId(string id)
        {
            Id = id;
        }

        public string Id { get; set; }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so "p1" and "P1" differ, while two null
        /// ids are equal.
        /// </summary>
        public bool Equals(ParagraphUnitId other) => string.Equals(Id, other.Id, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is ParagraphUnitId other && Equals(other);

        /// <summary>
        /// A null id hashes to 0, which keeps it consistent with being equal to other null ids.
        /// </summary>
        public override int GetHashCode() => Id == null ? 0 : Id.GetHashCode();

        public static bool operator ==(ParagraphUnitId left, ParagraphUnitId right) => left.Equals(right);

        public static bool operator !=(ParagraphUnitId left, ParagraphUnitId right) => !left.Equals(right);

        public override string ToString() => Id;
    }
}
