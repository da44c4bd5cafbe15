using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
    /// <summary>
    /// A field read inside another one goes back into the markup of the field around it, unless
    /// that one offers its result for translation and the inner field is part of that result: then
    /// the inner field's placeholder is in the extracted content and stands for it there.
    /// </summary>
    internal class NestedFieldService
    {
        private readonly FieldParserContextFactory _fieldParserContextFactory;
        private readonly DocxParserContext _docxParserContext;
        private readonly FieldProcessingService _fieldProcessingService;

        public NestedFieldService(FieldParserContextFactory fieldParserContextFactory, DocxParserContext docxParserContext, FieldProcessingService fieldProcessingService)
        {
            _fieldParserContextFactory = fieldParserContextFactory;
            _docxParserContext = docxParserContext;
            _fieldProcessingService = fieldProcessingService;
        }

        public virtual void InsertInnerFieldInParent()
        {
            var innerField = _fieldParserContextFactory.Context.CurrentField;
            if (innerField == null || !innerField.HasParent)
            {
                return;
            }

            var parentField = innerField.ParentContent;
            if (parentField.IsTypeSectionOver && !IsParentContentKept())
            {
                return;
            }

            // The inner field's begin was read into the parent before the inner field started.
            var innerContent = innerField.EntireContent;
            foreach (var entity in innerContent)
            {
                parentField.Remove(entity);
            }

            foreach (var entity in innerContent)
            {
                parentField.Add(entity);
            }

            // The parent's markup now holds the inner field; its placeholder is not needed.
            _docxParserContext.CurrentContainer?.Clear();
        }

        /// <summary>
        /// Whether the parent keeps its result as markup (is not extracted).
        /// </summary>
        private bool IsParentContentKept()
        {
            var fields = _fieldParserContextFactory.Context.Fields;
            var innerField = fields.Last();
            fields.RemoveAt(fields.Count - 1);
            try
            {
                return _fieldProcessingService.ShouldNotAddInnerContentToField();
            }
            finally
            {
                fields.Add(innerField);
            }
        }
    }
}
