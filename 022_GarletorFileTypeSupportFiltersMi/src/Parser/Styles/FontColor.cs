/*
 * Holds a font color as read from the styles part. Colors are compared by value, so two colors
 * read from different elements are equal when all five values match.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    /// <summary>
    /// The color of a font: automatic, an ARGB value, a theme color with its tint, or an index
    /// into the indexed color palette.
    /// </summary>
    internal class FontColor
    {
        public bool? Auto { get; set; }

        public string Rgb { get; set; }

        public uint? Theme { get; set; }

        public double? Tint { get; set; }

        public int? Indexed { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Only objects of exactly this type can be equal; an instance of a subclass is not.
            return obj.GetType() == GetType() && Equals((FontColor)obj);
        }

        private bool Equals(FontColor other)
        {
            return Auto == other.Auto && string.Equals(Rgb, other.Rgb) && Theme == other.Theme && Tint == other.Tint && Indexed == other.Indexed;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // This hashes the same five values that Equals compares, so equal colors hash
                // alike. The unchecked block lets the products wrap on overflow, and an unset
                // value contributes 0.
                var hashCode = Auto.GetHashCode();
                hashCode = (hashCode * 397) ^ (Rgb?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ Theme.GetHashCode();
                hashCode = (hashCode * 397) ^ Tint.GetHashCode();
                hashCode = (hashCode * 397) ^ Indexed.GetHashCode();
                return hashCode;
            }
        }
    }
}
