/*
 * Describes a font colour by auto flag, RGB string, theme with tint, or indexed entry, with value
 * equality over all five fields.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles
{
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
            // The exact same runtime type is required before the fields are compared.
            return obj.GetType() == GetType() && (Equals((FontColor)obj));
        }

        private bool Equals(FontColor other)
        {
            return Auto == other.Auto && string.Equals(Rgb, other.Rgb) && Theme == other.Theme && Tint == other.Tint && Indexed == other.Indexed;
        }

        public void Clear()
        {
            // Rgb is left as set; only the other four fields are reset.
            Theme = null;
            Tint = null;
            Indexed = null;
            Auto = null;
        }
    }
}
