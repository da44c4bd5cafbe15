/*
 * Translates the caret codes that stand for special characters, such as "^=" or "^8", between text
 * and placeholder tags. Two tables hold the same 23 entries. One maps a display name to its code
 * and is used by GetEventsString to rebuild the code from a placeholder. The other maps a code to
 * its placeholder and is used by ProcessTextVariableSymbols, which scans the text with a regular
 * expression and writes text runs and placeholder tags in turn. GetEventsString needs the name
 * table filled first. Without the code table, text is written out unsplit.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.Core;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common.SpecialSymbols
{
    public class TextVariableSymbolProcessor : AbstractSymbolProcessor<string>
    {
        public override void InitializeSpecialSymbolTable()
        {
            // Dictionary.Add throws on a duplicate key, so each name may appear only once. Lookup
            // is case-sensitive, so a name is found only if it equals the insert type exactly.
            _characterMappings = new Dictionary<string, string>();

            _characterMappings.Add("Third Space", "^3");
            _characterMappings.Add("Copyright Symbol", "^2");
            _characterMappings.Add("Em Space", "^m");
            _characterMappings.Add("Em Dash", "^_");
            _characterMappings.Add("Registred Trade Mark", "^r");
            _characterMappings.Add("Quarter Space", "^4");
            _characterMappings.Add("Punctuation Space", "^.");
            _characterMappings.Add("Paragraph Symbol", "^7");
            _characterMappings.Add("Hair Space", "^|");
            _characterMappings.Add("Flush Space", "^f");
            _characterMappings.Add("Figure Space", "^/");
            _characterMappings.Add("En Dash", "^=");
            _characterMappings.Add("En Space", "^>");
            _characterMappings.Add("Single Left Quotation Mark", "^[");
            _characterMappings.Add("Section Symbol", "^6");
            _characterMappings.Add("Single Right Quotation Mark", "^]");
            _characterMappings.Add("Sixth Space", "^%");
            _characterMappings.Add("Thin Space", "^<");
            _characterMappings.Add("Trade Mark", "^d");
            _characterMappings.Add("Ellipsis", "^e");
            _characterMappings.Add("Double Right Quotation Marks", "^}");
            _characterMappings.Add("Double Left Quotation Marks", "^{");
            _characterMappings.Add("Bullet Symbol", "^8");
        }

        public override void InitializeInlineSpecialSymbols()
        {
            // Keys are the exact codes the regular expression matches. A code added here must also
            // be added to the pattern, or it stays plain text.
            _inlineSpecialSymbols = new Dictionary<string, SpecialSymbolPlaceholder>();

            _inlineSpecialSymbols.Add("^7", new SpecialSymbolPlaceholderChar("Paragraph Symbol"));
            _inlineSpecialSymbols.Add("^=", new SpecialSymbolPlaceholderChar("En Dash", "ndash"));
            _inlineSpecialSymbols.Add("^m", new SpecialSymbolPlaceholderChar("Em Space"));
            _inlineSpecialSymbols.Add("^_", new SpecialSymbolPlaceholderChar("Em Dash", "mdash"));
            _inlineSpecialSymbols.Add("^e", new SpecialSymbolPlaceholderChar("Ellipsis"));
            _inlineSpecialSymbols.Add("^}", new SpecialSymbolPlaceholderChar("Double Right Quotation Marks"));
            _inlineSpecialSymbols.Add("^>", new SpecialSymbolPlaceholderChar("En Space"));
            _inlineSpecialSymbols.Add("^/", new SpecialSymbolPlaceholderChar("Figure Space"));
            _inlineSpecialSymbols.Add("^f", new SpecialSymbolPlaceholderChar("Flush Space"));
            _inlineSpecialSymbols.Add("^|", new SpecialSymbolPlaceholderChar("Hair Space"));
            _inlineSpecialSymbols.Add("^%", new SpecialSymbolPlaceholderChar("Sixth Space"));
            _inlineSpecialSymbols.Add("^3", new SpecialSymbolPlaceholderChar("Third Space"));
            _inlineSpecialSymbols.Add("^.", new SpecialSymbolPlaceholderChar("Punctuation Space"));
            _inlineSpecialSymbols.Add("^4", new SpecialSymbolPlaceholderChar("Quarter Space"));
            _inlineSpecialSymbols.Add("^r", new SpecialSymbolPlaceholderChar("Registred Trade Mark"));
            _inlineSpecialSymbols.Add("^[", new SpecialSymbolPlaceholderChar("Single Left Quotation Mark"));
            _inlineSpecialSymbols.Add("^6", new SpecialSymbolPlaceholderChar("Section Symbol"));
            _inlineSpecialSymbols.Add("^<", new SpecialSymbolPlaceholderChar("Thin Space"));
            _inlineSpecialSymbols.Add("^]", new SpecialSymbolPlaceholderChar("Single Right Quotation Mark"));
            _inlineSpecialSymbols.Add("^d", new SpecialSymbolPlaceholderChar("Trade Mark"));
            _inlineSpecialSymbols.Add("^{", new SpecialSymbolPlaceholderChar("Double Left Quotation Marks"));
            _inlineSpecialSymbols.Add("^2", new SpecialSymbolPlaceholderChar("Copyright Symbol"));
            _inlineSpecialSymbols.Add("^8", new SpecialSymbolPlaceholderChar("Bullet Symbol"));
        }

        public override void OutputTextWithPlaceholderSymbols(string textContent)
        {
            ProcessTextVariableSymbols(textContent);
        }

        public override string GetEventsString(string tagContent)
        {
            string specialType = GetInsertType(tagContent);

            // A null or empty insert type is passed straight back, so null stays null rather than
            // becoming an empty string.
            if (string.IsNullOrEmpty(specialType))
            {
                return specialType;
            }

            string symbol;
            if (_characterMappings.TryGetValue(specialType, out symbol))
            {
                return symbol;
            }

            // A type with no entry in the name table yields an empty string.
            return string.Empty;
        }

        private void ProcessTextVariableSymbols(string content)
        {
            // Each alternative is a caret followed by one code character, with regex
            // metacharacters escaped. A caret followed by anything else stays in the text, so
            // "^^=" writes "^" as text and then the en dash placeholder.
            Regex regex = new Regex(@"\^8|\^2|\^\{|\^\}|\^e|\^_|\^m|\^=|\^>|\^/|\^f|\^\||\^7|\^\.|\^4|\^r|\^6|\^\[|\^\]|\^%|\^<|\^3|\^d");

            System.Text.RegularExpressions.MatchCollection matches = regex.Matches(content);
            if (matches.Count == 0 || _inlineSpecialSymbols == null)
            {
                OutputText(content);
                return;
            }

            // startIndex holds the index of the last character already written. It starts at -1 so
            // the first run begins at 0. For "A^=B", the match at 1 gives a run of 1 - (-1) - 1 =
            // 1 character, "A". The placeholder follows, and startIndex becomes 1 + 2 - 1 = 2.
            int startIndex = -1;
            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                int matchIndex = match.Index;
                int matchLength = match.Length;

                int expressionLength = matchIndex - startIndex - 1;
                // Adjacent codes give a zero-length run, which is skipped.
                if (expressionLength > 0)
                {
                    OutputText(content.Substring(startIndex + 1, expressionLength));
                }

                string tagContent = content.Substring(matchIndex, matchLength);
                SpecialSymbolPlaceholder placeholder;

                if (_inlineSpecialSymbols.TryGetValue(tagContent, out placeholder))
                {
                    OutputPlaceholderTag(placeholder.TagContent, placeholder.DisplayText);
                    startIndex = matchIndex + matchLength - 1;
                }
                else
                {
                    // A matched code with no table entry is written back unchanged as text.
                    OutputText(tagContent);
                    startIndex = matchIndex + matchLength - 1;
                }
            }

            // Writes the text after the last match; for "A^=B", Substring(3, 1) gives "B".
            if (startIndex < content.Length)
            {
                OutputText(content.Substring(startIndex + 1, content.Length - startIndex - 1));
            }
        }
    }
}
