using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;


namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common.SpecialSymbols
{
    /// <summary>
    /// Base for processors that turn special symbols in text into placeholder tags, keyed by T.
    /// Both Initialize overloads must be called before any output method. The overload with
    /// arguments sets _output and _propertiesFactory, and every Output method dereferences both.
    /// </summary>
    public abstract class AbstractSymbolProcessor<T> : ISymbolProcessor
    {
        protected INativeExtractionContentHandler _output;
        protected SettingsCollection _settings;
        protected IDictionary<T, SpecialSymbolPlaceholder> _inlineSpecialSymbols;
        protected IPropertiesFactory _propertiesFactory;
        protected IDictionary<string, T> _characterMappings;

        #region Public Methods

        /// <summary>
        /// Initializes the special symbols tables.
        /// </summary>
        public void Initialize()
        {
            InitializeSpecialSymbolTable();
        }

        /// <summary>
        /// Stores the output, settings and properties factory,
        /// then initializes the inline special symbols.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="propertiesFactory">The properties factory.</param>
        public void Initialize(INativeExtractionContentHandler output,
                                             SettingsCollection settings,
                                             IPropertiesFactory propertiesFactory)
        {
            // The fields must be stored before InitializeInlineSpecialSymbols runs, because
            // derived implementations can read _settings and _propertiesFactory while building the
            // table.
            _output = output;
            _settings = settings;
            _propertiesFactory = propertiesFactory;
            InitializeInlineSpecialSymbols();
        }

        public abstract void InitializeSpecialSymbolTable();

        /// <summary>
        /// Coerce all special symbols properties into the inline special symbols table
        /// </summary>
        public abstract void InitializeInlineSpecialSymbols();

        /// <summary>
        /// Search for character within the text element, 
        /// and replace with information that can be recognized
        /// by RTF->XML conversions.
        /// </summary>
        public abstract void OutputTextWithPlaceholderSymbols(string textContent);


        /// <summary>
        /// Convert a special symbol tag into an event array.
        /// </summary>
        /// <returns>string with events in UTF16 format</returns>
        public abstract string GetEventsString(string tagContent); 


        /// <summary>
        /// Outputs each character of a string as a symbol placeholder in the given font.
        /// </summary>
        public void OutputTextInWebdings(string text, string fontName, IDictionary<string, string> properties)
        {
            // The loop walks by code point, not by UTF-16 unit. A surrogate pair becomes one
            // placeholder whose value is the full code point. For example, U+1F600 is stored as
            // two chars and yields one tag with value="128512", while "A" yields value="65". Each
            // code point is emitted as its own symbol placeholder, so an n-code-point string
            // produces n tags.
            int i = 0;
            int length = text.Length;
            while (i < length)
            {
                int characterValue;
                if (char.IsHighSurrogate(text[i]))
                {
                    // Reads the low surrogate at i + 1 and advances past both units.
                    characterValue = char.ConvertToUtf32(text[i], text[i + 1]);
                    i += 2;
                }
                else
                {
                    characterValue = text[i];
                    i++;
                }
                OutputPlaceholderTag(GetWebdingsPlaceholderTagContent(characterValue, fontName),
                                     "symbol",
                                     properties);
            }
        }

        #endregion

        /// <summary>
        /// Get the insert type from the special symbol tag.
        /// </summary>
        /// <param name="tagContent">special symbol tag data</param>
        /// <returns>empty string or value</returns>
        protected string GetInsertType(string tagContent)
        {
            return GetAttributeValueFromPlaceholderTag(tagContent, "char", "name=\"");
        }

        /// <summary>
        /// Builds the symbol placeholder tag content for a character in the given font.
        /// </summary>
        /// <returns>Webdings formatting</returns>
        private string GetWebdingsPlaceholderTagContent(int characterValue, string fontName)
        {
            // InvariantCulture keeps the decimal value free of culture-specific digit grouping or
            // digits. This way, the tag text is the same on every machine.
            return string.Format(CultureInfo.InvariantCulture, "<symbol font=\"{0}\" value=\"{1}\"/>",
                                fontName, characterValue);
        }

        /// <summary>
        /// Outputs a simple text into the output queue.
        /// </summary>
        /// <param name="text">text to output</param>
        protected void OutputText(string text)
        {
            _output.Text(CEventsUtil.GetTextProperties(_propertiesFactory, text));
        }

        /// <summary>
        /// Outputs a placeholder tag into the output queue
        /// </summary>
        /// <param name="tagContent">placeholder tag content</param>
        /// <param name="displayText">display text</param>
        protected void OutputPlaceholderTag(string tagContent, string displayText)
        {
            _output.InlinePlaceholderTag(CEventsUtil.GetInlinePlaceholderTag(_propertiesFactory, tagContent, displayText));
        }

        /// <summary>
        /// Outputs a structure tag into the output queue
        /// </summary>
        /// <param name="tagContent">structure tag content</param>
        /// <param name="displayText">display text</param>
        protected void OutputStructureTag(string tagContent, string displayText)
        {
            _output.StructureTag(CEventsUtil.GetStartTagProperties(_propertiesFactory, tagContent, displayText));
        }

        /// <summary>
        /// Parses the tag string for attribute, and returns it's value.
        /// </summary>
        /// <param name="tagContent">Placeholder Tag Content</param>
        /// <param name="tagName">tag name</param>
        /// <param name="attributeName">attribute name</param>
        /// <returns>If found, the attribute's value (between double quotes), otherwise an empty string.</returns>
        protected string GetAttributeValueFromPlaceholderTag(string tagContent, string tagName, string attributeName)
        {
            // The tag-name check is ordinal and case-insensitive, and it matches on prefix only.
            // With tagName "char", "<character ..." also passes this check.
            if (!tagContent.StartsWith("<" + tagName, StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }

            // Only the first occurrence of the attribute text is used. attributeName is expected
            // to include the opening quote, as in name=".
            int attributeOffset = tagContent.IndexOf(attributeName, StringComparison.OrdinalIgnoreCase);
            if (attributeOffset == -1)
            {
                return string.Empty;
            }
            // The value runs from just after the opening quote to one character before "/>". The
            // character dropped is the closing quote. Example: for <char name="Tab"/> with
            // attributeName name=", the value starts at offset 12, "/>" is at offset 16, and the
            // length is 16 − 12 − 1 = 3, giving "Tab". This assumes the attribute is the last one
            // in the tag and that the tag ends with "/>".
            return tagContent.Substring(attributeOffset + attributeName.Length, 
                                        tagContent.IndexOf("/>", StringComparison.OrdinalIgnoreCase) - (attributeOffset + attributeName.Length) - 1);
        }

        /// <summary>
        /// Outputs a placholder tag with custom display text to the output queue
        /// </summary>
        /// <param name="tagContent">placeholder tag content</param>
        /// <param name="displayText">display text</param>
        private void OutputPlaceholderTag(string tagContent, string displayText, IDictionary<string, string> properties)
        {
            // SegmentationType.IncludeWithText keeps each symbol placeholder inside the
            // surrounding text segment. The caller's properties are attached to every tag it
            // produces.
            _output.InlinePlaceholderTag(CEventsUtil.GetInlinePlaceholderTag(_propertiesFactory, tagContent, displayText, SegmentationType.IncludeWithText, properties));
        }


    }
}
