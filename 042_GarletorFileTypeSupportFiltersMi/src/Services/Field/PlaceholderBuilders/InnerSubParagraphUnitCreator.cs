/*
 * Wraps the markup found inside a field into a sub-paragraph unit and registers it with the
 * document parser context. Items are detached from their parents and grouped into a new unit of
 * the field context type. The unit is flagged with FieldParagraph metadata and, for some field
 * kinds, tagged with the instruction text GUID from the current field parser context. An existing
 * paragraph unit can also become a field sub-paragraph through the same metadata and registration
 * steps.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;
using Garletor.FileTypeSupport.Framework.BilingualApi;

using InstructionTextFeatures = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field.InstructionTextFeatures;
using FieldHelpers = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field.FieldHelpers;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    internal class InnerSubParagraphUnitCreator : FieldInnerItemCreator
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly FieldParserContextFactory _fieldParserContextFactory;
        private readonly SubParagraphUnitService _subParagraphUnitService;

        public InnerSubParagraphUnitCreator(
                DocxParserContext docxParserContext,
                FieldParserContextFactory fieldParserContextFactory,
                ParseStringToEntitiesService parseStringToEntitiesService,
                SubParagraphUnitService subParagraphUnitService
            ) : base(parseStringToEntitiesService)
        {
            _docxParserContext = docxParserContext;
            _subParagraphUnitService = subParagraphUnitService;
            _fieldParserContextFactory = fieldParserContextFactory;
        }

        public override void CreateSubparagraphUnitForInnerTags(List<IAbstractMarkupData> markupData)
        {
            // Null or empty input creates and registers nothing and leaves CurrentSubParagraphUnit
            // unchanged.
            if (markupData == null || markupData.Count == 0)
            {
                return;
            }

            // Each item is detached first so that it belongs only to the new sub-paragraph unit
            // built below.
            foreach (IAbstractMarkupData data in markupData)
            {
                data.RemoveFromParent();
            }

            CurrentSubParagraphUnit = _subParagraphUnitService.CreateSubParagraphUnitForContextType(markupData, "garletor:field", null);
            CurrentSubParagraphUnit.SetDefaultContextMetadata("FieldParagraph", true.ToString());
            // This runs after the unit is created because the GUID is written onto
            // CurrentSubParagraphUnit; true is passed only for a single placeholder tag.
            CanSetInstructionTextGuidMetadata(markupData.Count == 1 && markupData[0] is IPlaceholderTag);
            _docxParserContext.AddSubparagraphUnit(CurrentSubParagraphUnit);
        }

        private void CanSetInstructionTextGuidMetadata(bool isPlaceholderTag)
        {
            InstructionTextFeatures instructionTextFeatures =
                    _fieldParserContextFactory.Context.CurrentInstructionTextFeatures;

            string fieldCode = instructionTextFeatures.FieldName;

            bool isSetOrUserInformationField =
                FieldHelpers.IsSetField(fieldCode) ||
                FieldHelpers.IsUserInformationField(fieldCode);

            // Example: a SET field holding two text items gets the GUID, while the same field
            // holding one placeholder tag, or a field with any other name, gets nothing.
            if (!isSetOrUserInformationField || isPlaceholderTag)
            {
                return;
            }

            CurrentSubParagraphUnit.SetDefaultContextMetadata(
                "InstructionTextGuid",
                instructionTextFeatures.InstructionTextGuid);
        }

        /// <summary>
        /// Reuses the given paragraph unit instead of building one, and applies the same
        /// FieldParagraph flag and registration as the markup path.
        /// </summary>
        public virtual void ConvertParagraphUnitInFieldSubParagraph(IParagraphUnit paragraphUnit)
        {
            CurrentSubParagraphUnit = paragraphUnit;
            CurrentSubParagraphUnit.SetDefaultContextMetadata("FieldParagraph", true.ToString());
            _docxParserContext.AddSubparagraphUnit(CurrentSubParagraphUnit);
        }
    }
}
