using System;
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors
{
    internal class ExtractDisplayAndValueTextProcessor
    {
        private readonly GenericInstructionTextProcessor _genericInstructionTextProcessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtractDisplayAndValueTextProcessor"/> class.
        /// </summary>
        public ExtractDisplayAndValueTextProcessor(GenericInstructionTextProcessor genericInstructionTextProcessor)
        {
            _genericInstructionTextProcessor = genericInstructionTextProcessor;
        }

        public virtual InstructionTextEntity ExtractDisplayTextFromInstructionText(string instructionText)
        {
            // display text will be null if only a source is specified
            if (!string.IsNullOrEmpty(instructionText))
            {
                // tokenizing the instruction text will provide the least error-prone approach with regards to matching strings
                return ExtractDisplayTextFromTokens(instructionText);
            }
            return new InstructionTextEntity();
        }

        private InstructionTextEntity ExtractDisplayTextFromTokens(string instructionText)
        {
            // The tokenizer only returns null for empty input, and that case is already ruled out
            // by the caller.
            List<FieldToken> instructionTextTokens = _genericInstructionTextProcessor.ExtractFieldTokens(instructionText);

            StringBuilder valueText = new StringBuilder();
            StringBuilder displayText = new StringBuilder();

            // The arguments are passed as (display, value) but the method takes (value, display),
            // and SetDisplayAndValueTextToEntity swaps them back again, so the two swaps cancel.
            // Change both together or neither.
            BuildValueAndDisplayTextFromTokens(instructionTextTokens, displayText, valueText);

            return SetDisplayAndValueTextToEntity(valueText, displayText);
        }

        /// <summary>
        /// 'Source' is mandatory therefore it can be ignored, the Value Text is always the second instruction text item in the token set and the Display Text is the third (where included)
        /// </summary>
        /// <param name="instructionTextTokens"></param>
        /// <param name="displayText"></param>
        /// <param name="valueText"></param>
        private void BuildValueAndDisplayTextFromTokens(IEnumerable<FieldToken> instructionTextTokens, StringBuilder valueText, StringBuilder displayText)
        {
            // Counts instruction and value tokens only, not space or switch tokens. For HYPERLINK
            // "url" "text" the counter is 1 at HYPERLINK, 2 at the url and 3 at the text.
            int instructionTextIndex = 0;
            foreach (FieldToken token in instructionTextTokens)
            {
                // The first switch after the field keyword ends extraction, so anything following
                // a switch such as \o is never collected.
                if (instructionTextIndex >= 1 && token.Type == FieldTokenType.SwitchToken)
                {
                    return;
                }

                if (token.Type == FieldTokenType.InstructionToken
                    || token.Type == FieldTokenType.ValueToken)
                {
                    instructionTextIndex++;
                }

                // Once the counter passes 1, every later token, spaces included, is appended to
                // this builder, so it holds everything from the second item on and not just that
                // item.
                if (SecondInstructionTextFound(instructionTextIndex))
                {
                    valueText.Append(token.Value);
                }

                // Display text collects from the third item onward, which is why trailing spaces
                // have to be trimmed off later.
                if (ThirdInstructionTextFound(instructionTextIndex))
                {
                    displayText.Append(token.Value);
                }
            }
        }

        /// <summary>
        /// Sets the display and value text to entity.
        /// </summary>
        /// <param name="displayText">The display text.</param>
        /// <param name="valueText">The value text.</param>
        /// <returns></returns>
        private InstructionTextEntity SetDisplayAndValueTextToEntity(StringBuilder displayText, StringBuilder valueText)
        {
            return new InstructionTextEntity
                {
                    DisplayText = RemoveExtraSpacesFromText(displayText.ToString()),
                    ValueText = RemoveExtraSpacesFromText(valueText.ToString())
                };
        }

        /// <summary>
        /// IndexOfAny '"' has been brought across and also covers any additional space which appear after a closing '"'
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string RemoveExtraSpacesFromText(string text)
        {
            // Only trailing whitespace is removed; leading spaces and the quote characters are
            // kept.
            return text.TrimEnd();
        }

        internal virtual string SetNewValueOnInstructionText(string instructionText, string subParagraphTargetText)
        {
            // Null or empty instruction text yields no tokens, and the foreach then throws on the
            // null list.
            List<FieldToken> instructionTextTokens = _genericInstructionTextProcessor.ExtractFieldTokens(instructionText);

            StringBuilder updatedInstructionText = new StringBuilder();

            int instructionTextIndex = 0;
            foreach (FieldToken token in instructionTextTokens)
            {
                // The index is passed by ref so that it keeps counting across tokens.
                updatedInstructionText.Append(ReplaceTokenIfNecessary(token, subParagraphTargetText, ref instructionTextIndex));
            }

            return updatedInstructionText.ToString();
        }

        /// <summary>
        /// The Display text needs removing in the target so that any existing target translation gets replaced,
        /// The Instruction and Value text does not need replacing, so each time an
        /// instructionText is returned the instructionTextArrayIndex is not incremented
        /// </summary>
        /// <param name="token"></param>
        /// <param name="subParagraphTargetText"></param>
        /// <param name="instructionOrValueTextIndex"></param>
        private string ReplaceTokenIfNecessary(FieldToken token, string subParagraphTargetText, ref int instructionOrValueTextIndex)
        {
            // After the third instruction or value item has been replaced, every later token,
            // switches included, is dropped from the output.
            if (ThirdInstructionTextFound(instructionOrValueTextIndex))
            {
                return string.Empty;
            }

            if (token.Type == FieldTokenType.InstructionToken
                || token.Type == FieldTokenType.ValueToken)
            {
                instructionOrValueTextIndex++;

                if (!ThirdInstructionTextFound(instructionOrValueTextIndex))
                {
                    return token.Value;
                }

                // The third item is replaced with the target text as given, with no quotes added,
                // so the caller must supply them if they are needed.
                return subParagraphTargetText;
            }

            return token.Value;
        }

        private static bool SecondInstructionTextFound(int index)
        {
            return index > 1;
        }

        private static bool ThirdInstructionTextFound(int index)
        {
            return index > 2;
        }

        public virtual string ReplaceSourceWithTargetInInstructionText(string complexFieldStartSection, string instructionText, string updatedInstructionText)
        {
            return _genericInstructionTextProcessor.ReplaceSourceWithTargetInInstructionText(complexFieldStartSection, instructionText, updatedInstructionText);
        }
    }

    public class InstructionTextEntity
    {
        public string DisplayText { get; set; }

        public string ValueText { get; set; }
    }
}
