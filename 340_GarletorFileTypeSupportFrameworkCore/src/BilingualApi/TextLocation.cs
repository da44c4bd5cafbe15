using System;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A position in bilingual content, down to a character offset in a text item.
    /// </summary>
    public class TextLocation : ICloneable, IEquatable<TextLocation>
    {
        public TextLocation()
        {
        }

        public TextLocation(Location location, int textOffset)
        {
            Location = location;
            TextOffset = textOffset;
        }

        /// <summary>
        /// The position of the item (the start of it).
        /// </summary>
        public TextLocation(IAbstractMarkupData item)
        {
            if (item?.Parent != null)
            {
                Location = new Location(new[] { new LevelLocation(item.Parent, item.IndexInParent) });
            }
        }

        /// <summary>
        /// The position of the segment in its paragraph (the start of it).
        /// </summary>
        public TextLocation(ISegment segment)
            : this((IAbstractMarkupData)segment)
        {
        }

        /// <summary>
        /// The first position in the container.
        /// </summary>
        public TextLocation(IAbstractMarkupDataContainer container)
        {
            Location = new Location(container, true);
        }

        public TextLocation(TextLocation other)
        {
            Location = (Location)other.Location?.Clone();
            TextOffset = other.TextOffset;
        }

        public Location Location { get; set; }

        public int TextOffset { get; set; }

        public bool IsValid => Location != null && Location.IsValid;

        public object Clone() => new TextLocation(this);

        public bool Equals(TextLocation other) => other != null && Equals(Location, other.Location) && TextOffset == other.TextOffset;

        public override bool Equals(object obj) => Equals(obj as TextLocation);

        public override int GetHashCode() => (Location == null ? 0 : Location.GetHashCode()) ^ TextOffset;
    }
}
