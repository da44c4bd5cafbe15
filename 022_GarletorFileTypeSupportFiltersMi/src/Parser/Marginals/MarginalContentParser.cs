/*
 * Scans one header or footer section a character at a time, gathering plain text in a buffer and
 * turning each ampersand code it recognises into an element. Before each element is added, the
 * buffered text is flushed as a TextElement, so text and codes keep the order they had in the
 * string; a last flush happens once the scan ends. TryReadCode decides what a code is from the
 * character after the ampersand and reports how many characters it used.
 */
using System.Collections.Generic;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
    /// <summary>
    /// Reads one section of a header or footer into its elements: text (with "&amp;&amp;" for an
    /// ampersand kept as written), fields (&amp;P, &amp;D, …), font names and styles
    /// (&amp;"Arial,Bold"), font sizes (&amp;12), colors (&amp;KFF0000) and formatting switches
    /// (&amp;B, &amp;I, …). A code that is none of these is kept as text.
    /// </summary>
    internal class MarginalContentParser
    {
        public MarginalContent Parse(string rawSection)
        {
            var elements = new List<IMarginalElement>();
            var text = new StringBuilder();
            var index = 0;
            while (index < rawSection.Length)
            {
                var character = rawSection[index];
                // A plain character, or an ampersand that is the last character of the section,
                // goes into the text buffer as is.
                if (character != MarginalsConstants.Separator || index + 1 >= rawSection.Length)
                {
                    text.Append(character);
                    index++;
                    continue;
                }

                if (rawSection[index + 1] == MarginalsConstants.Separator)
                {
                    text.Append(MarginalsConstants.Separator).Append(MarginalsConstants.Separator);
                    index += 2;
                    continue;
                }

                // When no code is recognised, only the ampersand is appended; the following
                // character is read on the next pass, so "&X" ends up as the text "&X".
                if (!TryReadCode(rawSection, index, out var element, out var length))
                {
                    text.Append(character);
                    index++;
                    continue;
                }

                AddText(text, elements);
                elements.Add(element);
                index += length;
            }

            AddText(text, elements);
            return new MarginalContent(elements);
        }

        /// <summary>
        /// The caller ensures index + 1 is within the string. For '"' the code runs up to the next
        /// quote; for 'K' it is eight characters, as in "&amp;KFF0000"; for a digit it runs over
        /// all digits that follow, so "&amp;12x" gives "&amp;12" with length 3; otherwise it is two
        /// characters. The length matters only when true is returned.
        /// </summary>
        private static bool TryReadCode(string rawSection, int index, out IMarginalElement element, out int length)
        {
            element = null;
            length = 0;
            var code = rawSection[index + 1];
            if (code == '"')
            {
                var closingQuote = rawSection.IndexOf('"', index + 2);
                // With no closing quote IndexOf gives -1, so false is returned and the ampersand
                // is kept as text.
                if (closingQuote > 0 && FontSpecifier.TryParse(rawSection.Substring(index, closingQuote - index + 1), out var fontSpecifier))
                {
                    element = fontSpecifier;
                    length = closingQuote - index + 1;
                }

                return element != null;
            }

            if (code == 'K')
            {
                if (index + 8 <= rawSection.Length && FontColorCode.TryParse(rawSection.Substring(index, 8), out var fontColorCode))
                {
                    element = fontColorCode;
                    length = 8;
                }

                return element != null;
            }

            if (char.IsDigit(code))
            {
                var end = index + 1;
                while (end < rawSection.Length && char.IsDigit(rawSection[end]))
                {
                    end++;
                }

                if (FontSizeCode.TryParse(rawSection.Substring(index, end - index), out var fontSizeCode))
                {
                    element = fontSizeCode;
                    length = end - index;
                }

                return element != null;
            }

            var twoCharacters = rawSection.Substring(index, 2);
            if (CodeElement.TryParse(twoCharacters, out var codeElement))
            {
                element = codeElement;
            }
            else if (FontTypeCode.TryParse(twoCharacters, out var fontTypeCode))
            {
                element = fontTypeCode;
            }

            // CodeElement is tried before FontTypeCode, so a two-character code that both accept
            // becomes a CodeElement.
            length = 2;
            return element != null;
        }

        private static void AddText(StringBuilder text, List<IMarginalElement> elements)
        {
            if (text.Length == 0)
            {
                return;
            }

            elements.Add(new TextElement(text.ToString()));
            text.Clear();
        }
    }
}
