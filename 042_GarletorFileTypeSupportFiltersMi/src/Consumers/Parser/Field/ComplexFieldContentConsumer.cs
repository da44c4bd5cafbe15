/*
 * Tracks how deeply complex fields are nested as their field-character entities arrive, and notes
 * when a field end belongs to the outermost field. Entities that are not complex fields are
 * ignored. A "begin" character raises the shared inner-field counter. An "end" character closes
 * the current content formatting, records whether the counter was zero, and then lowers the
 * counter. The root-end check must read the counter before it is decremented.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field
{
    using Context;
    using Context.Field;
    using Core.Infrastructure.MarkupReader;
    using Extensions;

    internal class ComplexFieldContentConsumer
    {
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly DocxParserContext _docxParserContext;

        internal ComplexFieldContentConsumer(ComplexFieldParserContext complexFieldParserContext, DocxParserContext docxParserContext)
        {
            _complexFieldParserContext = complexFieldParserContext;
            _docxParserContext = docxParserContext;
        }

        public void Consume(Entity entity)
        {
            if (!entity.IsComplexField())
            {
                return;
            }

            // The order of these calls matters: the root-end flag reads the counter before the
            // decrement. For example, with the counter at 1, an inner end reads 1 (not root) and
            // leaves 0, and the next end reads 0 (root).
            RemoveFormattingRelatedToEndRun(entity);
            SetIfIsEndTagTypeOfRootField(entity);
            SetNumberOfInnerFields(entity);
        }

        private void RemoveFormattingRelatedToEndRun(Entity entity)
        {
            if (entity.GetFieldCharacterType() != "end")
            {
                return;
            }

            // Only an end field character makes the docx parser context leave its current content
            // formatting.
            _docxParserContext.ExitContentFormatting(true);
        }

        private void SetIfIsEndTagTypeOfRootField(Entity entity)
        {
            if (entity.GetFieldCharacterType() != "end")
            {
                return;
            }

            // The flag is assigned only on end characters, so it keeps its last value while begin
            // and separate entities pass.
            _complexFieldParserContext.FieldContextProperties.IsEndTagTypeParsedForRootField =
                _complexFieldParserContext.FieldContextProperties.NumberOfInnerFields == 0;
        }

        private void SetNumberOfInnerFields(Entity entity)
        {
            if (entity.GetFieldCharacterType() == "begin")
            {
                _complexFieldParserContext.FieldContextProperties.NumberOfInnerFields++;
            }

            if (entity.GetFieldCharacterType() != "end")
            {
                return;
            }

            // This guard stops the counter from going below zero on an unmatched end. A counter at
            // 0 stays 0, so later ends still count as root ends.
            if (_complexFieldParserContext.FieldContextProperties.NumberOfInnerFields > 0)
            {
                _complexFieldParserContext.FieldContextProperties.NumberOfInnerFields--;
            }
        }
    }
}
