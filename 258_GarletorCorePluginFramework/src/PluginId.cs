using System;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Identifies a plug-in: the id in its manifest, which is the name of its assembly. Two ids
    /// are equal when their text is.
    /// </summary>
    [Serializable]
    public sealed class PluginId : IEquatable<PluginId>
    {
        public PluginId(string id)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            Id = id;
        }

        /// <summary>
        /// Gets the text of the id.
        /// </summary>
        public string Id { get; private set; }

        public bool Equals(PluginId other)
        {
            return !ReferenceEquals(other, null) && string.Equals(Id, other.Id, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PluginId);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
