/*
 * Fills the placeholder of a simple field with the metadata needed to write the field again: its
 * start tag, the rest of its markup and its instruction text. The overrides give
 * FieldPlaceholderService the simple field's context, its instruction text markup and the metadata
 * to store. Every member reads the field from SimpleFieldParserContext.CurrentField, so each call
 * applies to the field being parsed at that moment. SetUpdatedInstructionTextMetadata overwrites
 * the start tag and instruction text metadata with a format-ready start tag and the rebuilt text.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
    /// <summary>
    /// The placeholder of a simple field (w:fldSimple): its start tag is kept with "{0}" in place of
    /// its instruction text, so the writer can put in the instruction text it writes.
    /// </summary>
    internal class SimpleFieldPlaceholderService : FieldPlaceholderService
    {
        private const string InstructionAttribute = "w:instr";
        /// <summary>
        /// A marker value for w:instr, swapped for "{0}" only after the braces of the tag are
        /// escaped, so the "{0}" itself is not doubled.
        /// </summary>
        private const string InstructionPlaceholder = "\u0001";
        private readonly SimpleFieldParserContext _simpleFieldParserContext;

        public SimpleFieldPlaceholderService(GarletorFrameworkService garletorFrameworkService, DocxParserContext docxParserContext,
            RecreateInstructionTextParserService recreateInstructionTextParserService, DocxTextConversionService docxTextConversionService, SimpleFieldParserContext simpleFieldParserContext)
            : base(garletorFrameworkService, docxParserContext, recreateInstructionTextParserService, docxTextConversionService)
        {
            _simpleFieldParserContext = simpleFieldParserContext;
        }

        protected override FieldParserContext Context => _simpleFieldParserContext;

        protected override bool IsComplexField => false;

        protected override string InstructionTextMarkup => _simpleFieldParserContext.CurrentField.InstructionTextFeatures.InstructionText.ToString();

        protected override void SetFieldMarkupMetadata(IPlaceholderTag placeholder, string instructionText)
        {
            var field = _simpleFieldParserContext.CurrentField;
            var startTag = StartTag();
            // A field without a start or empty tag stores an empty string here rather than null.
            placeholder.TagProperties.SetMetaData("SimpleFieldStartTag", startTag?.ToString() ?? string.Empty);
            // The field's Type entities without the start tag, followed by its Value entities,
            // form the stored content, so the start tag is not written twice.
            placeholder.TagProperties.SetMetaData("SimpleFieldContent", field.Type.Where(entity => entity != startTag).Concat(field.Value).CollectTagContent());
            placeholder.TagProperties.SetMetaData("SimpleFieldInstructionText", instructionText);
        }

        /// <summary>
        /// The start tag is kept with "{0}" in place of its instruction text, where the writer puts
        /// the translated instruction text.
        /// </summary>
        protected override void SetUpdatedInstructionTextMetadata(IPlaceholderTag placeholder, string updatedInstructionText)
        {
            var startTag = StartTag();
            // Without a start tag, the stored start tag metadata is left as it was and only the
            // instruction text is replaced.
            if (startTag != null)
            {
                var startTagFormat = startTag.Clone();
                startTagFormat.SetAttribute(InstructionAttribute, InstructionPlaceholder);
                // Doubling every brace before putting in "{0}" makes the result a composite format
                // string with one argument; for example, w:instr="PAGE" becomes w:instr="{0}", and
                // a literal "{x}" elsewhere in the tag becomes "{{x}}".
                placeholder.TagProperties.SetMetaData("SimpleFieldStartTag",
                    startTagFormat.ToString().Replace("{", "{{").Replace("}", "}}").Replace(InstructionPlaceholder, "{0}"));
            }

            placeholder.TagProperties.SetMetaData("SimpleFieldInstructionText", updatedInstructionText);
        }

        private Entity StartTag()
        {
            // The first entity of the field's Type that is a simple field start or empty tag; null
            // when there is none.
            return _simpleFieldParserContext.CurrentField.Type.FirstOrDefault(entity => entity.IsStartOrEmptyTagSimpleField());
        }
    }
}
