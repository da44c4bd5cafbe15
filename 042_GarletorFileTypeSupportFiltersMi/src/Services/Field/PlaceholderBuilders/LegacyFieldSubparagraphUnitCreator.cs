/*
 * Handles FORMTEXT legacy fields by placing a check in front of the standard inner sub-paragraph
 * creation. If the current field's w:type entity has no w:val, the field start entity is marked
 * with w:fldLock and the content is wrapped as usual. Otherwise the start entity is marked w:dirty
 * and no unit is created.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    internal class LegacyFieldSubparagraphUnitCreator : InnerSubParagraphUnitCreator
    {
        /// <summary>
        /// The base class keeps its own copy of the factory in a private field, so this class
        /// stores its own reference.
        /// </summary>
        private readonly FieldParserContextFactory _fieldParserContextFactory;

        public LegacyFieldSubparagraphUnitCreator(ParseStringToEntitiesService parseStringToEntitiesService, SubParagraphUnitService subParagraphUnitService, DocxParserContext docxParserContext, FieldParserContextFactory fieldParserContextFactory)
            : base(docxParserContext, fieldParserContextFactory, parseStringToEntitiesService, subParagraphUnitService)
        {
            _fieldParserContextFactory = fieldParserContextFactory;
        }

        public override void CreateSubparagraphUnitForInnerTags(List<IAbstractMarkupData> markupData)
        {
            if (!HasTextContent())
            {
                MarkAsDirty();
                return;
            }
            MarkAsLocked();
            base.CreateSubparagraphUnitForInnerTags(markupData);
        }

        private void MarkAsLocked()
        {
            SetAttribute("w:fldLock");
        }

        /// <summary>
        /// Uses the same check as CreateSubparagraphUnitForInnerTags, so callers can learn in
        /// advance whether field content will become a sub-paragraph.
        /// </summary>
        public override bool WillCreateSubparagraphForFieldContent()
        {
            return HasTextContent();
        }

        private void MarkAsDirty()
        {
            SetAttribute("w:dirty");
        }

        private void SetAttribute(string attrName)
        {
            // Targets the first entity that starts a simple or complex field; if there is none,
            // the attribute is skipped without error.
            Entity entity = _fieldParserContextFactory.Context.CurrentField.Type.FirstOrDefault(e => e.IsStartOfSimpleField() || e.IsComplexFieldStart());
            if (entity == null)
            {
                return;
            }

            // An existing attribute is overwritten so that a second one with the same name is not
            // added.
            if (entity.HasAttribute(attrName))
            {
                entity.SetBooleanAttribute(attrName, true);
            }
            else
            {
                entity.AddBooleanAttribute(attrName, true);
            }
        }

        private bool HasTextContent()
        {
            string textValue = GetValueFrom("w:type");
            // True when there is no w:type entity or that entity lacks a w:val attribute; any
            // value that is present gives false.
            return textValue == null;
        }

        private string GetValueFrom(string entityName)
        {
            Entity entity = _fieldParserContextFactory.Context.CurrentField.Type.FirstOrDefault(e => e.Name == entityName);
            return entity?.GetAttributeValue("w:val");
        }
    }
}
