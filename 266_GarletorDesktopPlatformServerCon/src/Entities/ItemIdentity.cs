using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// The key of an entity on the translation memory server. Two identities are equal when their
    /// values are equal.
    /// </summary>
    public class ItemIdentity : IEquatable<ItemIdentity>
    {
        public ItemIdentity(Guid value)
        {
            Value = value;
        }

        /// <summary>
        /// The key value (a Guid).
        /// </summary>
        public object Value { get; }

        public bool Equals(ItemIdentity other)
        {
            return !ReferenceEquals(other, null) && Equals(Value, other.Value);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ItemIdentity);
        }

        public override int GetHashCode()
        {
            return Value?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return Value?.ToString();
        }
    }
}
