/*
 * A value type that names a group of repeated segments by a string, compared ordinally.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Names a group of repeated segments.
    /// </summary>
    [Serializable]
    public struct RepetitionId : IEquatable<RepetitionId>
    {
        public RepetitionId(string id)
        {
            Id = id;
        }

        public string Id { get; set; }

        /// <summary>
        /// A default RepetitionId has a null Id. Any two such ids are equal, and GetHashCode gives
        /// 0 for each of them.
        /// </summary>
        public bool Equals(RepetitionId other) => string.Equals(Id, other.Id, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is RepetitionId other && Equals(other);

        public override int GetHashCode() => Id == null ? 0 : Id.GetHashCode();

        /// <summary>
        /// Both operators go through Equals, so == and Equals always agree.
        /// </summary>
        public static bool operator ==(RepetitionId left, RepetitionId right) => left.Equals(right);

        public static bool operator !=(RepetitionId left, RepetitionId right) => !left.Equals(right);

        public override string ToString() => Id;
    }
}
