using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors
{
    internal class GenericInstructionTextProcessor
    {
        public List<FieldToken> ExtractFieldTokens(string instructionText)
        {
            if (string.IsNullOrEmpty(instructionText))
            {
                // Returns null rather than an empty list, and callers that iterate the result must
                // allow for that.
                return null;
            }

            StringBuilder currentToken = new StringBuilder();

            List<FieldToken> fieldTokens = new List<FieldToken>();

            int i = -1;
            bool inQuotes = false;
            bool escaped = false;

            while (i < instructionText.Length - 1)
            {
                i++;

                char c = instructionText[i];

                switch (c)
                {
                    case '\\':
                        // A backslash toggles, so "\\\\" cancels itself out and leaves the next
                        // quote unescaped; the backslash itself is always kept in the token.
                        escaped = !escaped; // it's better to keep escapes
                        currentToken.Append(c); // doesn't matter we just use them to retain formatting
                        break;
                    case ' ':
                        if (inQuotes)
                        {
                            currentToken.Append(c);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(currentToken.ToString()))
                            {
                                AddFieldToken(fieldTokens, currentToken.ToString());
                                currentToken.Clear();
                            }

                            // now add spaces as field tokens
                            AddFieldToken(fieldTokens, c.ToString(CultureInfo.InvariantCulture));
                        }
                        break;
                    case '"':
                        if (inQuotes)
                        {
                            currentToken.Append(c);

                            // An escaped quote, such as \", is kept inside the quoted token
                            // without closing it.
                            if (!escaped)
                            {
                                // escaped is not reset on this path, so after \" inside quotes the
                                // next unescaped quote still sees escaped as true.
                                inQuotes = false;
                            }
                        }
                        else
                        {
                            if (!escaped)
                            {
                                // the only place where we don't split unquoted text is around quotes, this is necessary to 
                                // process fields using switches, in the future we may think of treating switches as first
                                // class citizens
                                inQuotes = true;

                                // Text directly before an opening quote is closed off as its own
                                // token, so abc"x y" gives two tokens.
                                if (!string.IsNullOrEmpty(currentToken.ToString()))
                                {
                                    AddFieldToken(fieldTokens, currentToken.ToString());
                                    currentToken.Clear();
                                }
                            }
                            currentToken.Append(c);
                        }
                        break;
                    default:
                        if (escaped)
                        {
                            escaped = false;
                        }
                        currentToken.Append(c);
                        break;
                }
            }

            // An unterminated quote runs to the end of the string and becomes a single token;
            // since it need not end with '"', it may be categorised as an instruction.
            if (!string.IsNullOrEmpty(currentToken.ToString()))
            {
                AddFieldToken(fieldTokens, currentToken.ToString());
            }

            return fieldTokens;
        }

        private void AddFieldToken(IList<FieldToken> fieldTokens, string currentToken)
        {
            FieldTokenType fieldType = CategorizeFieldToken(currentToken);

            FieldToken instructionTextToken = new FieldToken(currentToken, fieldType);
            fieldTokens.Add(instructionTextToken);
        }

        private FieldTokenType CategorizeFieldToken(string currentToken)
        {
            if (currentToken == ' '.ToString(CultureInfo.InvariantCulture))
            {
                return FieldTokenType.SpaceToken;
            }

            // Any token starting with a backslash is a switch, including one made by an escaped
            // quote outside quotes, such as \"x".
            if (currentToken.StartsWith('\\'.ToString(CultureInfo.InvariantCulture)))
            {
                return FieldTokenType.SwitchToken;
            }

            if (currentToken.StartsWith('"'.ToString(CultureInfo.InvariantCulture))
                && currentToken.EndsWith('"'.ToString(CultureInfo.InvariantCulture)))
            {
                return FieldTokenType.ValueToken;
            }

            return FieldTokenType.InstructionToken;
        }

        public virtual string ReplaceSourceWithTargetInInstructionText(string complexFieldStartSection, string instructionText,
                                                                        string updatedInstructionText)
        {
            // Fast path: when the instruction text sits unbroken in one w:instrText element, a
            // plain replace is enough, and it replaces every occurrence.
            if (complexFieldStartSection.IndexOf(instructionText, System.StringComparison.Ordinal) > -1)
            {
                return complexFieldStartSection.Replace(instructionText, updatedInstructionText);
            }

            // past logic was to use a single w:instrText element from a single w:r element to store the entire instruction text.
            // Under inspection multiple w:instrText and w:r elements are used to break up the elements up, a good example can be
            // seen where a URL is provided and the URL is broken so speed-checkers run smoothly - the complete instruction text
            // may not be available in the first <w:r>  <w:instrText> element, therefore the entire paragraph must be retrieved

            int instructionTextIndex = complexFieldStartSection.IndexOf(@"<w:instrText", System.StringComparison.Ordinal);
            int startIndex = complexFieldStartSection.IndexOf(@">", instructionTextIndex, System.StringComparison.Ordinal);
            int endIndex = complexFieldStartSection.IndexOf(@"</w:instrText>", startIndex, System.StringComparison.Ordinal);
            // The index points just past the </w:r> that closes the first instruction-text run.
            int endIndexForOccurrencesToRemove = complexFieldStartSection.IndexOf(@"</w:r>", endIndex, System.StringComparison.Ordinal) + @"</w:r>".Length;

            string unmatchedCharactersAndRunCloser = complexFieldStartSection.Substring(endIndexForOccurrencesToRemove);

            // 1. replace source instruction text
            string replacedText = complexFieldStartSection.Substring(0, startIndex + 1) + updatedInstructionText + complexFieldStartSection.Substring(endIndex, endIndexForOccurrencesToRemove - endIndex);

            // 2. first match remaining <w:r> block e.g. * ADDIN CitaviConnector *
            unmatchedCharactersAndRunCloser = RemoveAdditionalInstructionTextRuns(unmatchedCharactersAndRunCloser);

            // 3. add back the unmatched characters and new run closer
            replacedText += unmatchedCharactersAndRunCloser;

            return replacedText;
        }

        /// <summary>
        /// This method will only remove occurrences of complete runs i.e. those that contain a closing &lt;/w:r&gt; tag, therefore any remaining unmatched
        /// characters should be added back to replacedText string.
        /// </summary>
        /// <param name="partialComplexFieldStartSection">partialComplexFieldStartSection.</param>
        /// <seealso cref="string"/>
        private string RemoveAdditionalInstructionTextRuns(string partialComplexFieldStartSection)
        {
            // replace (remove) any additional instruction text blocks within the complex field start
            IEnumerable<string> runsWithSuccessor = Regex.Matches(partialComplexFieldStartSection, @"<w:r( |>).+?</w:r>")
                .Cast<Match>()
                .Select(x => x.Value);
            IEnumerable<string> instructionTextRuns = runsWithSuccessor
                .Where(x => Regex.IsMatch(x, @"<w:r( |>).+?w:instrText.+?</w:r>"));
            // Each matched run's text is removed everywhere it occurs in the remainder; runs
            // without w:instrText, such as field characters, are left in place.
            return instructionTextRuns.Aggregate(partialComplexFieldStartSection, (current, nextRun) => current.Replace(nextRun, string.Empty));
        }
    }
}
