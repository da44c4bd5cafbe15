/*
 * Rewrites SET field instruction text by tokenizing it and copying each token into a builder,
 * except the third instruction-or-value token, which is replaced by the features' instruction-text
 * GUID when no switch token came before it. Making that replacement also marks the shared features
 * object as translatable, so callers get that change along with the returned string.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
    internal class UpdateSetFieldInstrTextStrategy : InstrTextUpdateStrategy
    {
        public UpdateSetFieldInstrTextStrategy(DocxParserContext docxParserContext,
            GenericInstructionTextProcessor instructionTextProcessor, SubParagraphUnitService subParagraphUnitService) :
            base(docxParserContext, instructionTextProcessor, subParagraphUnitService)
        {
        }

        public override string UpdateInstructionText(dynamic arguments)
        {
            InstructionTextFeatures currentInstructionTextFeatures = arguments.CurrentInstructionTextFeatures;
            dynamic fieldTokens = ExtractFieldTokens(arguments.InstructionText);

            var identifierTokensCount = 0;
            var setFieldInstrTextBuilder = new StringBuilder();
            // Once a switch token sets this, it is never cleared, so no later token is replaced.
            var resetStatement = false;

            foreach (var fieldToken in fieldTokens)
            {
                if (fieldToken.Type == FieldTokenType.SwitchToken)
                {
                    resetStatement = true;
                }
                if (IsInstructionOrValueToken(fieldToken))
                {
                    identifierTokensCount++;
                    // With counted tokens A, B, C and no earlier switch, C becomes the GUID; a
                    // switch before C leaves the text unchanged.
                    if (!resetStatement && identifierTokensCount == 3)
                    {
                        currentInstructionTextFeatures.IsTranslatable = true;
                        setFieldInstrTextBuilder.Append(currentInstructionTextFeatures.InstructionTextGuid);
                    }
                    else
                        setFieldInstrTextBuilder.Append(fieldToken.Value);
                }
                else
                    setFieldInstrTextBuilder.Append(fieldToken.Value);
            }
            return setFieldInstrTextBuilder.ToString();
        }
    }
}
