/*
 * Splits plain text into text items and placeholders, and rebuilds plain text from a translated
 * paragraph. PopulateTagElements walks the text once and buffers ordinary characters, flushing
 * them as a text item before each placeholder. GetSubParagraphTargetText walks the paragraph tree
 * recursively and maps each placeholder back to its character. Symbol placeholders hold the
 * character code in hexadecimal. GetSymbolValue parses it both for callers and during that
 * rebuild. The only state is the framework service that creates the items.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Converts between text and its markup items where Word writes characters as elements: tabs
    /// (w:tab), line breaks (w:br) and symbols of symbol fonts (w:sym, whose character is given in
    /// hexadecimal).
    /// </summary>
    internal class SymbolConversionService
    {
        private const string TabTagContent = "<w:tab/>";
        private const string BreakTagContent = "<w:br/>";
        /// <summary>
        /// Both attribute prefixes end with the opening quote, so the value starts right after a
        /// match.
        /// </summary>
        private const string SymbolCharacterAttribute = "w:char=\"";
        private const string SymbolPlaceholderTagStart = "<symbol";
        private const string SymbolPlaceholderCharacterAttribute = "value=\"";

        private readonly GarletorFrameworkService _garletorFrameworkService;

        public SymbolConversionService(GarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// The text as texts and placeholders: each tab and line break becomes the placeholder of
        /// its element.
        /// </summary>
        public virtual List<IAbstractMarkupData> PopulateTagElements(string text)
        {
            var elements = new List<IAbstractMarkupData>();
            if (string.IsNullOrEmpty(text))
            {
                return elements;
            }

            // Holds the current run of ordinary characters; for "a\tb" the result is text "a", a
            // tab placeholder, then text "b".
            var textPart = new StringBuilder();
            foreach (var character in text)
            {
                // Only tab and newline become elements; a carriage return stays in the text.
                var tagContent = character == '\t' ? TabTagContent : character == '\n' ? BreakTagContent : null;
                if (tagContent == null)
                {
                    textPart.Append(character);
                    continue;
                }

                AddText(elements, textPart);
                var placeholder = _garletorFrameworkService.CreatePlaceholder(tagContent);
                // The text equivalent lets the placeholder read as the character it replaced.
                placeholder.Properties.TextEquivalent = character.ToString();
                elements.Add(placeholder);
            }

            // Flushes the last run; after a trailing tab the buffer is empty and nothing is added.
            AddText(elements, textPart);
            return elements;
        }

        /// <summary>
        /// The text of a translated paragraph, with the characters of its tab, break and symbol
        /// placeholders; other tags add nothing.
        /// </summary>
        public virtual string GetSubParagraphTargetText(IParagraph paragraph)
        {
            var text = new StringBuilder();
            if (paragraph != null)
            {
                AppendText(paragraph, text);
            }

            return text.ToString();
        }

        /// <summary>
        /// The character of a w:sym placeholder; the null character when the placeholder is no
        /// symbol.
        /// </summary>
        public virtual char GetSymbolValue(IPlaceholderTag placeholder)
        {
            // A null placeholder or tag content becomes the empty string, which matches no
            // attribute and yields '\0'.
            var tagContent = placeholder?.Properties.TagContent ?? string.Empty;
            // Placeholders made by CreateSymbolPlaceholder begin with "<symbol" and carry value=;
            // others are read through w:char=.
            var characterAttribute = tagContent.StartsWith(SymbolPlaceholderTagStart, System.StringComparison.Ordinal)
                ? SymbolPlaceholderCharacterAttribute
                : SymbolCharacterAttribute;
            var start = tagContent.IndexOf(characterAttribute, System.StringComparison.Ordinal);
            if (start < 0)
            {
                return '\0';
            }

            // For w:char="F020" the value runs from after the quote to the next quote, giving
            // "F020", parsed as hex 0xF020.
            start += characterAttribute.Length;
            var end = tagContent.IndexOf('"', start);
            if (end < 0 || !int.TryParse(tagContent.Substring(start, end - start), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var code))
            {
                return '\0';
            }

            return (char)code;
        }

        /// <summary>
        /// The placeholder of a character of a symbol font ("&lt;symbol font=.. value=../&gt;"),
        /// standing for the character.
        /// </summary>
        public virtual IPlaceholderTag CreateSymbolPlaceholder(string fontName, string characterCode)
        {
            // The font name is escaped because it is placed inside an XML attribute.
            var placeholder = _garletorFrameworkService.CreatePlaceholder(string.Format("<symbol font=\"{0}\" value=\"{1}\"/>",
                System.Security.SecurityElement.Escape(fontName ?? string.Empty), characterCode));
            // A code that is not hexadecimal leaves the placeholder without text equivalent and
            // display text; for font "X" and code "F0A7" the display text is "X: F0A7".
            if (int.TryParse(characterCode, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var code))
            {
                placeholder.Properties.TextEquivalent = ((char)code).ToString();
                placeholder.Properties.DisplayText = fontName + ": " + characterCode;
            }

            return placeholder;
        }

        private void AddText(List<IAbstractMarkupData> elements, StringBuilder textPart)
        {
            // Skipping empty runs keeps consecutive tabs or breaks from producing empty text
            // items.
            if (textPart.Length == 0)
            {
                return;
            }

            elements.Add(_garletorFrameworkService.CreateText(textPart.ToString()));
            // Cleared so the next run starts empty after its text was taken.
            textPart.Clear();
        }

        private void AppendText(IAbstractMarkupDataContainer container, StringBuilder text)
        {
            foreach (var item in container)
            {
                // Text and placeholders are matched before the container case, so tag pairs and
                // other containers are entered recursively and their nested text is kept in order.
                switch (item)
                {
                    case IText textItem:
                        text.Append(textItem.Properties.Text);
                        break;
                    case IPlaceholderTag placeholder:
                        AppendPlaceholderText(placeholder, text);
                        break;
                    case IAbstractMarkupDataContainer innerContainer:
                        AppendText(innerContainer, text);
                        break;
                }
            }
        }

        private void AppendPlaceholderText(IPlaceholderTag placeholder, StringBuilder text)
        {
            var tagContent = placeholder.Properties.TagContent ?? string.Empty;
            if (tagContent.StartsWith("<w:tab", System.StringComparison.Ordinal))
            {
                text.Append('\t');
            }
            else if (tagContent.StartsWith("<w:br", System.StringComparison.Ordinal) || tagContent.StartsWith("<w:cr", System.StringComparison.Ordinal))
            {
                text.Append('\n');
            }
            else if (tagContent.StartsWith("<w:sym", System.StringComparison.Ordinal) || tagContent.StartsWith(SymbolPlaceholderTagStart, System.StringComparison.Ordinal))
            {
                var symbol = GetSymbolValue(placeholder);
                // '\0' means no code could be read, so nothing is appended for that symbol.
                if (symbol != '\0')
                {
                    text.Append(symbol);
                }
            }
        }
    }
}
