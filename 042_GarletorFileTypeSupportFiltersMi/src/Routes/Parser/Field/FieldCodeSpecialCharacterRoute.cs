/*
 * Converts non-breaking hyphens and tabs found in a field's type section into instruction text. A
 * hyphen is appended literally and the entity is marked handled. A tab becomes one separating
 * space.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
	using System;
	using System.Linq;
	using Context;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Context.Field;
	using Extensions;

	internal class FieldCodeSpecialCharacterRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly ComplexFieldParserContext _complexFieldParserContext;

		public FieldCodeSpecialCharacterRoute(DocxParserContext docxParserContext, ComplexFieldParserContext complexFieldParserContext)
		{
			_docxParserContext = docxParserContext;
			_complexFieldParserContext = complexFieldParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			bool isCharacterToHandle = entity.IsNonBreakingHyphen() || entity.IsTab();
			// The non-short-circuit & evaluates both operands every time. The route matches only
			// while the type section is still open.
			return !_complexFieldParserContext.CurrentField.IsTypeSectionOver & isCharacterToHandle;
		}

		public void Handle(Entity entity)
		{
			if (entity.IsNonBreakingHyphen())
			{
				HandleNonBreakingHyphen();
				return;
			}

			if (entity.IsTab())
			{
				HandleTab();
				return;
			}

			// This is reached only when Handle is called for an entity that is neither a hyphen
			// nor a tab.
			throw new ArgumentException("Unhandled entity in field type " + entity.Name);
		}

		private void HandleTab()
		{
			// On empty instruction text, LastOrDefault yields '\0', which is not whitespace. A tab
			// at the very start therefore still appends a space.
			char lastCharOfInstructionText = _complexFieldParserContext.CurrentInstructionTextFeatures.InstructionText.ToString().LastOrDefault();

			// Consecutive tabs collapse. For example, "MERGEFIELD" plus a tab becomes "MERGEFIELD
			// ", and a second tab leaves it unchanged. A tab is not marked handled.
			if (_complexFieldParserContext.CurrentField.IsTypeSectionOver || char.IsWhiteSpace(lastCharOfInstructionText))
			{
				return;
			}

			_complexFieldParserContext.CurrentInstructionTextFeatures.AppendInstructionText(" ");
		}

		private void HandleNonBreakingHyphen()
		{
			// The hyphen literal is appended as it stands, and only this branch marks the entity
			// as handled.
			_complexFieldParserContext.CurrentInstructionTextFeatures.AppendInstructionText("‑");
			_docxParserContext.SetEntityHandled();
		}
	}
}
