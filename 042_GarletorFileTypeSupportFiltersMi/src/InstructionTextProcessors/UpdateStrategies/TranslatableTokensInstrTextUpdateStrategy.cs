using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
    /// <summary>
    /// Takes chosen tokens of an instruction text out for translation: each becomes a
    /// sub-paragraph, named in the instruction text in its place (within its quotes, when it had
    /// them). The tokens are chosen by their place among the instruction and value tokens (the
    /// field name is the first) or by the switch they follow.
    /// </summary>
    internal abstract class TranslatableTokensInstrTextUpdateStrategy : InstrTextUpdateStrategy
    {
        protected TranslatableTokensInstrTextUpdateStrategy(DocxParserContext docxParserContext,
            GenericInstructionTextProcessor instructionTextProcessor, SubParagraphUnitService subParagraphUnitService)
            : base(docxParserContext, instructionTextProcessor, subParagraphUnitService)
        {
        }

        public override string UpdateInstructionText(dynamic arguments)
        {
            string instructionText = arguments.InstructionText;
            string fieldType = arguments.FieldType;
            string fieldPlaceholderId = arguments.FieldPlaceholderId;
            InstructionTextFeatures features = arguments.CurrentInstructionTextFeatures;

            var fieldTokens = ExtractFieldTokens(instructionText) ?? new List<FieldToken>();
            var textBuilder = new StringBuilder();
            var tokenIndex = 0;
            FieldToken previousSwitchToken = null;
            FieldToken previousToken = null;
            foreach (var token in fieldTokens)
            {
                if (token.Type == FieldTokenType.SwitchToken)
                {
                    previousSwitchToken = token;
                }

                if (IsInstructionOrValueToken(token))
                {
                    tokenIndex++;
                    var followsSwitch = previousToken != null && previousToken == previousSwitchToken;
                    if (IsTranslatable(fieldType.ToUpperInvariant(), tokenIndex, followsSwitch ? previousSwitchToken.Value : null))
                    {
                        AppendTranslatableToken(token.Value, textBuilder, fieldPlaceholderId, fieldType, previousSwitchToken, features);
                        previousToken = token;
                        continue;
                    }
                }

                textBuilder.Append(token.Value);
                if (token.Type != FieldTokenType.SpaceToken)
                {
                    previousToken = token;
                }
            }

            return textBuilder.ToString();
        }

        /// <summary>
        /// Whether the token at the place (1 for the field name), following the switch (null
        /// when it follows none), is to be translated.
        /// </summary>
        protected abstract bool IsTranslatable(string fieldType, int tokenIndex, string precedingSwitch);

        /// <summary>
        /// Whether the field is an index entry, whose texts get the index entry context.
        /// </summary>
        protected virtual bool IsIndexEntry(string fieldType)
        {
            return false;
        }

        protected virtual void AppendTranslatableToken(string tokenValue, StringBuilder textBuilder, string fieldPlaceholderId,
            string fieldType, FieldToken previousSwitchToken, InstructionTextFeatures features)
        {
            var isQuoted = tokenValue.Length >= 2 && tokenValue[0] == '"' && tokenValue[tokenValue.Length - 1] == '"';
            var text = isQuoted ? tokenValue.Substring(1, tokenValue.Length - 2) : tokenValue;
            if (string.IsNullOrEmpty(text))
            {
                textBuilder.Append(tokenValue);
                return;
            }

            if (isQuoted)
            {
                textBuilder.Append('"');
            }

            AddSubParagraphUnit(text, textBuilder, fieldPlaceholderId, IsIndexEntry(fieldType), previousSwitchToken);
            if (isQuoted)
            {
                textBuilder.Append('"');
            }
        }
    }
}
