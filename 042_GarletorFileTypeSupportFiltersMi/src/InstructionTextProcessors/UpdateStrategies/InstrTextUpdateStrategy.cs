/*
 * Shared base for strategies that rewrite a Word field's instruction text. It holds the parser
 * context, the instruction text processor and the sub-paragraph unit service. It gives derived
 * classes token tests, tokenisation and a helper that moves a token's text into a separate
 * sub-paragraph unit. Derived classes call ExtractFieldTokens, walk the tokens, and call
 * AddSubParagraphUnit for text that should be pulled out. That call both registers the unit with
 * the context and writes the unit's id into the rebuilt instruction text.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
	internal abstract class InstrTextUpdateStrategy : IInstrTextUpdateStrategy
	{
		private readonly GenericInstructionTextProcessor _instructionTextProcessor;
		private readonly SubParagraphUnitService _subParagraphUnitService;
		protected readonly DocxParserContext docxParserContext;

		/// <summary>
		/// Arguments arrive untyped; the shown implementations read them as a dynamic object with
		/// named members such as InstructionText.
		/// </summary>
		public abstract string UpdateInstructionText(object arguments);

		protected InstrTextUpdateStrategy(DocxParserContext docxParserContext, GenericInstructionTextProcessor instructionTextProcessor, SubParagraphUnitService subParagraphUnitService)
		{
			this.docxParserContext = docxParserContext;
			_instructionTextProcessor = instructionTextProcessor;
			_subParagraphUnitService = subParagraphUnitService;
		}

		protected bool IsInstructionOrValueToken(FieldToken token)
		{
			return IsInstructionToken(token) || IsValueToken(token);
		}

		private static bool IsValueToken(FieldToken token)
		{
			return token.Type == FieldTokenType.ValueToken;
		}

		private static bool IsInstructionToken(FieldToken token)
		{
			return token.Type == FieldTokenType.InstructionToken;
		}

		protected bool IsSecondInstructionOrValueText(int instructionTextOrValueIndex)
		{
			return instructionTextOrValueIndex == 2;
		}

		/// <summary>
		/// The unit's ParagraphUnitId is appended to the builder in place of the token text, so the
		/// returned instruction text points to the unit. The metadata marks the unit as a field
		/// paragraph and links it to the field's placeholder tag before the context stores it.
		/// </summary>
		protected void AddSubParagraphUnit(string tokenValue, StringBuilder builder, string fieldPlaceholderTagId, bool isIndexEntry, FieldToken previousSwitchToken)
		{
			var subParagraphUnit = CreateSubParagraphUnit(tokenValue, isIndexEntry, previousSwitchToken);
			builder.Append(subParagraphUnit.Properties.ParagraphUnitId);
			subParagraphUnit.SetDefaultContextMetadata("FieldParagraph", bool.TrueString);
			subParagraphUnit.SetDefaultContextMetadata("CorespondingTagIdKey", fieldPlaceholderTagId);
			docxParserContext.AddSubparagraphUnit(subParagraphUnit);
		}

		private Garletor.FileTypeSupport.Framework.BilingualApi.IParagraphUnit CreateSubParagraphUnit(string tokenValue, bool isIndexEntry, FieldToken previousSwitchToken)
		{
			// Index entry text gets index entry context information unless the preceding switch is
			// \y. Heading text and every other field get the generic field context.
			if (isIndexEntry && !IsIndexEntryHeading(previousSwitchToken))
			{
				return _subParagraphUnitService.CreateTextSubParagraphUnit(tokenValue.GetUnescapedTokenValue(), CommonStrings.IndexEntryContextInformationCode, CommonStrings.IndexEntryContextInformationName, CommonStrings.IndexEntryContextInformationDescription);
			}
			return _subParagraphUnitService.CreateTextSubParagraphUnit(tokenValue.GetUnescapedTokenValue(), "garletor:field", null);
		}

		protected List<FieldToken> ExtractFieldTokens(string instructionText)
		{
			return _instructionTextProcessor.ExtractFieldTokens(instructionText);
		}

		private static bool IsIndexEntryHeading(FieldToken previousSwitchToken)
		{
			return previousSwitchToken != null && previousSwitchToken.Value == "\\y";
		}
	}
}
