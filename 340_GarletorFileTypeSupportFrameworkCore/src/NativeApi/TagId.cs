using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// The id of a tag; the tags of a source and its target with the same id correspond.
    /// </summary>
    [Serializable]
    public struct TagId : IEquatable<TagId>
    {
        public TagId(string id)
        {
            Id = id;
        }

        public string Id { get; set; }

        public bool Equals(TagId other) => string.Equals(Id, other.Id, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is TagId other && Equals(other);

        public override int GetHashCode() => Id == null ? 0 : Id.GetHashCode();

        public static bool operator ==(TagId left, TagId right) => left.Equals(right);

        public static bool operator !=(TagId left, TagId right) => !left.Equals(right);

        public override string ToString() => Id;
    }
}
