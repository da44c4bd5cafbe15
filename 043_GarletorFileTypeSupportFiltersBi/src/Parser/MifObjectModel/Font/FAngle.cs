/*
 * Converts the six MIF FAngle names to and from an enum and turns an angle into the framework's
 * italic formatting. Parse maps a string to the enum, CreateFormattingItem and
 * ShouldTagAttributeBeOn reduce any value to italic on or off, and WriteEntity maps back to the
 * same string and writes it through EntityWriter. Parse and GetStringValue share the private
 * constants, so reading and writing use identical spellings.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font
{
    internal enum FAngle
    {
        Regular,
        Italic,
        Oblique,
        Obliqued,
        Kursiv,
        Slanted
    }

    internal static class FAngleMethods
    {
        private const string Regular = "Regular";
        private const string Italic = "Italic";
        private const string Oblique = "Oblique";
        private const string Obliqued = "Obliqued";
        private const string Kursiv = "Kursiv";
        private const string Slanted = "Slanted";

        /// <summary>
        /// Matches exactly and case-sensitively; any other text, including null or a lower-case
        /// "italic", returns null, so an absent or unknown angle can be told apart from Regular.
        /// </summary>
        internal static FAngle? Parse(string value)
        {
            switch (value)
            {
                case Regular:
                    return FAngle.Regular;
                case Italic:
                    return FAngle.Italic;
                case Oblique:
                    return FAngle.Oblique;
                case Obliqued:
                    return FAngle.Obliqued;
                case Kursiv:
                    return FAngle.Kursiv;
                case Slanted:
                    return FAngle.Slanted;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only Regular maps to italic off; the five other angles, e.g. Oblique, give an Italic
        /// item with bool.TrueString, so the framework item does not keep which slant style it was.
        /// </summary>
        internal static IFormattingItem CreateFormattingItem(this FAngle fAngle, GarletorFrameworkService frameworkService)
        {
            switch (fAngle)
            {
                case FAngle.Italic:
                case FAngle.Kursiv:
                case FAngle.Oblique:
                case FAngle.Obliqued:
                case FAngle.Slanted:
                    return frameworkService.CreateFormattingItem(Garletor.FileTypeSupport.Framework.Formatting.Italic.Name, bool.TrueString);
                default:
                    return frameworkService.CreateFormattingItem(Garletor.FileTypeSupport.Framework.Formatting.Italic.Name, bool.FalseString);
            }
        }

        /// <summary>
        /// Uses the same split as CreateFormattingItem but returns a plain flag instead of an item;
        /// the two case lists must be kept in step when an angle is added.
        /// </summary>
        internal static bool ShouldTagAttributeBeOn(this FAngle fAngle)
        {
            switch (fAngle)
            {
                case FAngle.Italic:
                case FAngle.Kursiv:
                case FAngle.Oblique:
                case FAngle.Obliqued:
                case FAngle.Slanted:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Writes the value quoted under the FAngle tag, e.g. FAngle.Kursiv writes the string
        /// "Kursiv"; nothing is written when GetStringValue gives null.
        /// </summary>
        internal static void WriteEntity(this FAngle fAngle, EntityWriter writer)
        {
            string writeValue = GetStringValue(fAngle);

            if (writeValue != null)
            {
                writer.WriteQuotedLeafTagFollowedByNewLine("FAngle", writeValue);
            }
        }

        private static string GetStringValue(FAngle fAngle)
        {
            switch (fAngle)
            {
                case FAngle.Regular:
                    return Regular;
                case FAngle.Italic:
                    return Italic;
                case FAngle.Oblique:
                    return Oblique;
                case FAngle.Obliqued:
                    return Obliqued;
                case FAngle.Kursiv:
                    return Kursiv;
                case FAngle.Slanted:
                    return Slanted;
                // Reached only for a number cast to FAngle outside the declared members.
                default:
                    return null;
            }
        }
    }
}
