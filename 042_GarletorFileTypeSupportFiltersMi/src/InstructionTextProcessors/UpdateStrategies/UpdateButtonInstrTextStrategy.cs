/*
 * Rebuilds a button-style field's instruction text. Everything before the third instruction or
 * value token is kept as is. The rest, the display text, moves into a sub-paragraph unit, and the
 * unit's id takes its place in the text.
 */
using System;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
	internal class UpdateButtonInstrTextStrategy : InstrTextUpdateStrategy
	{
		public UpdateButtonInstrTextStrategy(DocxParserContext docxParserContext, GenericInstructionTextProcessor instructionTextProcessor, SubParagraphUnitService subParagraphUnitService)
			: base(docxParserContext, instructionTextProcessor, subParagraphUnitService)
		{
		}

		public override string UpdateInstructionText(dynamic arguments)
		{
			string instructionText = arguments.InstructionText;
			string fieldType = arguments.FieldType;
			string fieldPlaceholderTagId = arguments.FieldPlaceholderId;
			var fieldTokens = ExtractFieldTokens(instructionText);
			var instructionTextOrValueIndex = 0;
			var textBuilder = new StringBuilder();
			var placeholderValueText = new StringBuilder();
			foreach (var token in fieldTokens)
			{
				if (IsInstructionOrValueToken(token))
				{
					instructionTextOrValueIndex++;
				}

				// Example: the tokens A, space, B, space, C, space, D put "A B " in the builder
				// and "C D" in the placeholder text, because the counter first reaches 3 at C.
				if (instructionTextOrValueIndex <= 2)
				{
					textBuilder.Append(token.Value);
				}

				if (instructionTextOrValueIndex >= 3 &&
					FieldConstants.FieldsWithPlaceholderValueTextTakenFromInstructionText.Contains(
						fieldType, StringComparer.OrdinalIgnoreCase))
				{
					placeholderValueText.Append(token.Value);
				}
			}

			if (!string.IsNullOrEmpty(placeholderValueText.ToString()))
			{
				// Trailing spaces are trimmed from the placeholder text. No unit is created when
				// nothing followed the second instruction or value token.
				AddSubParagraphUnit(RemoveExtraSpacesFrom(placeholderValueText.ToString()), textBuilder, fieldPlaceholderTagId, false, null);
			}

			// A final space token is added back after the unit id, because the trim above drops it
			// from the placeholder text.
			if (fieldTokens.Last().Type == FieldTokenType.SpaceToken)
			{
				textBuilder.Append(" ");
			}

			return textBuilder.ToString();
		}

		private static string RemoveExtraSpacesFrom(string text)
		{
			return text.TrimEnd();
		}
	}
}
