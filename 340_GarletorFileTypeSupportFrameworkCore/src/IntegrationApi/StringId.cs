using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Base of the string ids of the integration API: two ids are equal when their strings are.
    /// </summary>
    [Serializable]
    public abstract class StringId : IEquatable<StringId>
    {
        protected StringId()
        {
        }

        protected StringId(string id)
        {
            Id = id;
        }

        public string Id { get; set; }

        public bool Equals(StringId other) => other != null && other.GetType() == GetType() && string.Equals(Id, other.Id, StringComparison.Ordinal);

        public override bool Equals(object obj) => Equals(obj as StringId);

        public override int GetHashCode() => Id == null ? 0 : Id.GetHashCode();

        public static bool operator ==(StringId left, StringId right) => left is null ? right is null : left.Equals(right);

        public static bool operator !=(StringId left, StringId right) => !(left == right);

        public override string ToString() => Id;
    }
}
