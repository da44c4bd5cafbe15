/*
 * Watches revision markup inside a complex field's instruction text and marks the current
 * instruction-text features as inserted or deleted. It does this when a w:ins or w:del start tag
 * arrives, through the shared ComplexFieldParserContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
	internal class RevisedFieldInstructionTextConsumer
	{
		private readonly ComplexFieldParserContext _complexFieldContext;

		public RevisedFieldInstructionTextConsumer(ComplexFieldParserContext complexFieldContext)
		{
			_complexFieldContext = complexFieldContext;
		}

		public void Consume(Entity entity)
		{
			// Only start tags are acted on, and this consumer never signals the end of an
			// insertion or deletion. Other entities, including the matching end tags, pass through
			// with no effect.
			if (entity.Name == "w:ins" && entity.IsStartTag())
			{
				OnInsertedInstructionText();
			}
			if (entity.Name == "w:del" && entity.IsStartTag())
			{
				OnDeletedInstructionText();
			}
		}

		private void OnInsertedInstructionText()
		{
			_complexFieldContext.CurrentInstructionTextFeatures.StartInsertedInstructionText();
		}

		private void OnDeletedInstructionText()
		{
			_complexFieldContext.CurrentInstructionTextFeatures.StartDeletedInstructionText();
		}
	}
}
