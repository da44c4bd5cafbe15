/*
 * Wraps a single character for display in a list. It renders the character as its code point in U+
 * notation, followed by a name when the character is one of the Unicode space characters the class
 * knows.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryMeasurements
{
    internal class CustomChar
    {
        private static IDictionary<char, string> __characterDescription;

        public CustomChar(char character)
        {
            Character = character;
        }

        public char Character { get; }

        /// <summary>
        /// The lookup table is built on the first call and shared by all instances; characters not
        /// in it get an empty string.
        /// </summary>
        public static string GetDescription(char character)
        {
            if (__characterDescription == null)
            {
                __characterDescription = new Dictionary<char, string>
                {
                    { ' ', "SPACE" },
                    { '\u00a0', "NO-BREAK SPACE" },
                    { '\u1680', "OGHAM SPACE MARK" },
                    { '\u2000', "EN QUAD" },
                    { '\u2001', "EM QUAD" },
                    { '\u2002', "EN SPACE" },
                    { '\u2003', "EM SPACE" },
                    { '\u2004', "THREE-PER-EM SPACE" },
                    { '\u2005', "FOUR-PER-EM SPACE" },
                    { '\u2006', "SIX-PER-EM SPACE" },
                    { '\u2007', "FIGURE SPACE" },
                    { '\u2008', "PUNCTUATION SPACE" },
                    { '\u2009', "THIN SPACE" },
                    { '\u200a', "HAIR SPACE" },
                    { '\u202f', "NARROW NO-BREAK SPACE" },
                    { '\u205f', "MEDIUM MATHEMATICAL SPACE" },
                    { '\u3000', "IDEOGRAPHIC SPACE" }
                };
            }

            if (__characterDescription.ContainsKey(character))
            {
                return __characterDescription[character];
            }

            return string.Empty;
        }

        public override string ToString()
        {
            // Pads the code point to at least four uppercase hex digits, so a no-break space gives
            // "U+00A0 NO-BREAK SPACE" and an unnamed character such as a tab gives "U+0009 " with
            // a trailing space.
            return $@"U+{(int)Character:X4} {GetDescription(Character)}";
        }
    }
}
