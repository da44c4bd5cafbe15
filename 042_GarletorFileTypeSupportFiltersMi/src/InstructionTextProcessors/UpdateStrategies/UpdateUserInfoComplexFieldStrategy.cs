using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
    /// <summary>
    /// A complex user information field (USERNAME "name") shows the text it sets: that text is
    /// translated as the field's result, and the instruction text keeps the field's guid in its
    /// place, where the writer puts the translated result again (as for SET fields).
    /// </summary>
    internal class UpdateUserInfoComplexFieldStrategy : InstrTextUpdateStrategy
    {
        public UpdateUserInfoComplexFieldStrategy(DocxParserContext docxParserContext, GenericInstructionTextProcessor instructionTextProcessor,
            SubParagraphUnitService subParagraphUnitService)
            : base(docxParserContext, instructionTextProcessor, subParagraphUnitService)
        {
        }

        public override string UpdateInstructionText(dynamic arguments)
        {
            InstructionTextFeatures features = arguments.CurrentInstructionTextFeatures;
            List<FieldToken> fieldTokens = ExtractFieldTokens(arguments.InstructionText) ?? new List<FieldToken>();

            var tokenIndex = 0;
            var switchFound = false;
            var textBuilder = new StringBuilder();
            foreach (var token in fieldTokens)
            {
                if (token.Type == FieldTokenType.SwitchToken)
                {
                    switchFound = true;
                }

                if (IsInstructionOrValueToken(token) && ++tokenIndex == 2 && !switchFound)
                {
                    features.IsTranslatable = true;
                    textBuilder.Append(features.InstructionTextGuid);
                    continue;
                }

                textBuilder.Append(token.Value);
            }

            return textBuilder.ToString();
        }
    }
}
