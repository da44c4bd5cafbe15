/*
 * Converts special characters in both directions. InitializeInlineSpecialSymbols fills a table
 * from character to placeholder, which OutputToTextProperties uses while reading, and
 * InitializeSpecialSymbolTable fills a table from name to character, which CreateAceString uses
 * while writing. Each table holds the same fifteen symbols under the same names, so every
 * placeholder sent can be turned back into its character. Both tables are tested for null before
 * use: where a table is not set, text is sent without placeholders, or a placeholder is written as
 * an empty string.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common.SpecialSymbols
{
    /// <summary>
    /// The special characters of a story's text that are easily lost in translation (fixed-width spaces, discretionary
    /// and non-breaking hyphens, discretionary and forced line breaks) are sent as placeholders
    /// (&lt;char name="Em Space"/&gt;), which the writer turns back into the characters (<see cref="GetEventsString"/>).
    /// </summary>
    public class SymbolProcessor : AbstractSymbolProcessor<char>
    {
        public override void InitializeSpecialSymbolTable()
        {
            // Keys are the names the placeholders carry. A symbol added only to the inline table
            // is sent as a placeholder that CreateAceString writes as an empty string. A key added
            // twice throws here.
            _characterMappings = new Dictionary<string, char>
            {
                { IdmlConstants.ATTRIB_VAL_EM_SPACE, IdmlConstants.CHAR_EM_SPACE },
                { IdmlConstants.ATTRIB_VAL_EN_SPACE, IdmlConstants.CHAR_EN_SPACE },
                { IdmlConstants.ATTRIB_VAL_NON_BREAK_FIXWIDTH_SPACE, IdmlConstants.CHAR_NON_BREAK_FIXWIDTH_SPACE },
                { IdmlConstants.ATTRIB_VAL_HAIR_SPACE, IdmlConstants.CHAR_HAIR_SPACE },
                { IdmlConstants.ATTRIB_VAL_SIXTH_SPACE, '\u2006' },
                { IdmlConstants.ATTRIB_VAL_THIN_SPACE, '\u2009' },
                { IdmlConstants.ATTRIB_VAL_QUARTER_SPACE, '\u2005' },
                { IdmlConstants.ATTRIB_VAL_THIRD_SPACE, '\u2004' },
                { IdmlConstants.ATTRIB_VAL_PUNCTUATION_SPACE, '\u2008' },
                { IdmlConstants.ATTRIB_VAL_FIGURE_SPACE, '\u2007' },
                { IdmlConstants.ATTRIB_VAL_FLUSH_SPACE, '\u2001' },
                { IdmlConstants.DISC_HYPHEN_TAG, IdmlConstants.CHAR_DISC_HYPHEN },
                { IdmlConstants.NON_BREAK_HYPHEN_TAG, IdmlConstants.CHAR_NON_BREAK_HYPHEN },
                { "Discretionary Line Break", IdmlConstants.CHAR_DISC_LINE_BREAK },
                { "Forced Line Break", IdmlConstants.CHAR_FORCED_LINE_BREAK }
            };
        }

        public override void InitializeInlineSpecialSymbols()
        {
            // Each value's name must equal a key of the table above. The spaces show their names,
            // while the hyphens and line breaks are given display texts of their own.
            _inlineSpecialSymbols = new Dictionary<char, SpecialSymbolPlaceholder>
            {
                { IdmlConstants.CHAR_EM_SPACE, new SpecialSymbolPlaceholderChar(IdmlConstants.ATTRIB_VAL_EM_SPACE) },
                { IdmlConstants.CHAR_EN_SPACE, new SpecialSymbolPlaceholderChar(IdmlConstants.ATTRIB_VAL_EN_SPACE) },
                { IdmlConstants.CHAR_NON_BREAK_FIXWIDTH_SPACE, new SpecialSymbolPlaceholderChar(IdmlConstants.ATTRIB_VAL_NON_BREAK_FIXWIDTH_SPACE) },
                { IdmlConstants.CHAR_HAIR_SPACE, new SpecialSymbolPlaceholderChar(IdmlConstants.ATTRIB_VAL_HAIR_SPACE) },
                { '\u2006', new SpecialSymbolPlaceholderChar(IdmlConstants.ATTRIB_VAL_SIXTH_SPACE) },
                { '\u2009', new SpecialSymbolPlaceholderChar(IdmlConstants.ATTRIB_VAL_THIN_SPACE) },
                { '\u2005', new SpecialSymbolPlaceholderChar(IdmlConstants.ATTRIB_VAL_QUARTER_SPACE) },
                { '\u2004', new SpecialSymbolPlaceholderChar(IdmlConstants.ATTRIB_VAL_THIRD_SPACE) },
                { '\u2008', new SpecialSymbolPlaceholderChar(IdmlConstants.ATTRIB_VAL_PUNCTUATION_SPACE) },
                { '\u2007', new SpecialSymbolPlaceholderChar(IdmlConstants.ATTRIB_VAL_FIGURE_SPACE) },
                { '\u2001', new SpecialSymbolPlaceholderChar(IdmlConstants.ATTRIB_VAL_FLUSH_SPACE) },
                { IdmlConstants.CHAR_DISC_HYPHEN, new SpecialSymbolPlaceholderChar(IdmlConstants.DISC_HYPHEN_TAG, IdmlConstants.DISPLAY_TEXT_DISC_HYPHEN) },
                { IdmlConstants.CHAR_NON_BREAK_HYPHEN, new SpecialSymbolPlaceholderChar(IdmlConstants.NON_BREAK_HYPHEN_TAG, IdmlConstants.DISPLAY_TEXT_NON_BREAK_HYPHEN) },
                { IdmlConstants.CHAR_DISC_LINE_BREAK, new SpecialSymbolPlaceholderChar("Discretionary Line Break", IdmlConstants.DISC_LINEBREAK_TAG) },
                { IdmlConstants.CHAR_FORCED_LINE_BREAK, new SpecialSymbolPlaceholderChar("Forced Line Break", IdmlConstants.FORCED_LINEBREAK_TAG) }
            };
        }

        public override void OutputTextWithPlaceholderSymbols(string textContent)
        {
            // Goes through the virtual OutputToTextProperties, so a subclass changes the splitting
            // in one place.
            OutputToTextProperties(textContent);
        }

        /// <summary>
        /// The character a &lt;char name="..."/&gt; placeholder stands for; empty where it names none this processor
        /// knows.
        /// </summary>
        public override string GetEventsString(string tagContent)
        {
            // The insert type GetInsertType gives for the tag content is looked up by
            // CreateAceString; a type it does not know, or null, gives an empty string.
            return CreateAceString(GetInsertType(tagContent));
        }

        /// <summary>
        /// Sends the text, each special character as its placeholder.
        /// </summary>
        public virtual void OutputToTextProperties(string content)
        {
            // Plain characters collect here and go out as one text between placeholders: for "ab",
            // an Em Space character and "c", the text "ab" is sent, then the Em Space placeholder,
            // then the text "c".
            var text = new StringBuilder();
            foreach (var character in content)
            {
                SpecialSymbolPlaceholder placeholder;
                if (_inlineSpecialSymbols != null && _inlineSpecialSymbols.TryGetValue(character, out placeholder))
                {
                    // The collected text is sent before the placeholder so the output keeps the
                    // input's order; two special characters in a row give two placeholders with no
                    // empty text between them.
                    if (text.Length > 0)
                    {
                        OutputText(text.ToString());
                        text.Clear();
                    }
                    OutputPlaceholderTag(placeholder.TagContent, placeholder.DisplayText);
                    continue;
                }
                text.Append(character);
            }
            // Sends the text after the last special character; empty content sends nothing.
            if (text.Length > 0)
            {
                OutputText(text.ToString());
            }
        }

        /// <summary>
        /// The text a symbol of that kind is written as.
        /// </summary>
        public virtual string CreateAceString(string aceTagType)
        {
            char character;
            // For example "Forced Line Break" gives CHAR_FORCED_LINE_BREAK as a one-character
            // string, while a null or unknown type gives an empty string, so that symbol is
            // dropped from the output.
            return aceTagType != null && _characterMappings != null && _characterMappings.TryGetValue(aceTagType, out character)
                ? character.ToString()
                : string.Empty;
        }
    }
}
