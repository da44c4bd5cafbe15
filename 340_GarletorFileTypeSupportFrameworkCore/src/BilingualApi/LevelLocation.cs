using System;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A position in one container: before the item at <see cref="Index"/>, or at the end when the index is the count.
    /// </summary>
    public class LevelLocation : ICloneable, IEquatable<LevelLocation>
    {
        public LevelLocation()
        {
        }

        public LevelLocation(IAbstractMarkupDataContainer parent, int index)
        {
            Parent = parent;
            Index = index;
        }

        public IAbstractMarkupDataContainer Parent { get; set; }

        public int Index { get; set; }

        /// <summary>
        /// The item at the position, or null at the end of the container.
        /// </summary>
        public IAbstractMarkupData ItemAtLocation => Parent != null && Index >= 0 && Index < Parent.Count ? Parent[Index] : null;

        public bool IsAtStart => Index == 0;

        public bool IsAtEnd => Parent == null || Index >= Parent.Count;

        public bool IsValid => Parent != null && Index >= 0 && Index <= Parent.Count;

        public object Clone() => new LevelLocation(Parent, Index);

        public bool Equals(LevelLocation other) => other != null && ReferenceEquals(Parent, other.Parent) && Index == other.Index;

        public override bool Equals(object obj) => Equals(obj as LevelLocation);

        public override int GetHashCode() => (Parent == null ? 0 : Parent.GetHashCode()) ^ Index;
    }
}
