using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    /// <summary>
    /// Moves the content read inside the current field (the markup collected in its dummy tag
    /// pair) into sub-paragraphs, and puts in the field's markup, instead of the runs the content
    /// came from, the entity that names each sub-paragraph.
    /// </summary>
    internal class FieldInnerContentService : IFieldInnerContentService
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly FieldParserContextFactory _fieldParserContextFactory;
        private readonly InnerSubparagraphUnitCreatorFactory _innerSubparagraphUnitCreatorFactory;
        private readonly DummyContainerService _dummyContainerService;
        private readonly HyperlinkComplexFieldService _hyperlinkComplexFieldService;

        public FieldInnerContentService(DocxParserContext docxParserContext, FieldParserContextFactory fieldParserContextFactory,
            InnerSubparagraphUnitCreatorFactory innerSubparagraphUnitCreatorFactory, DummyContainerService dummyContainerService,
            HyperlinkComplexFieldService hyperlinkComplexFieldService)
        {
            _docxParserContext = docxParserContext;
            _fieldParserContextFactory = fieldParserContextFactory;
            _innerSubparagraphUnitCreatorFactory = innerSubparagraphUnitCreatorFactory;
            _dummyContainerService = dummyContainerService;
            _hyperlinkComplexFieldService = hyperlinkComplexFieldService;
        }

        /// <summary>
        /// The content read so far goes before the last entity of the field that matches (the
        /// start of a nested field, the end of a paragraph).
        /// </summary>
        public void InsertExtractedContentBefore(Func<Entity, bool> entityOfType)
        {
            var field = _fieldParserContextFactory.Context.CurrentField;
            var innerItemCreator = ExtractContent();
            if (field == null || innerItemCreator == null)
            {
                return;
            }

            field.ClearContentBeforeLastEntityOfType(entityOfType);
            var borderEntity = field.Value.LastOrDefault(entityOfType);
            var borderIndex = borderEntity == null ? field.Value.Count : field.Value.IndexOf(borderEntity);
            field.Insert(RunStartIndex(field.Value, borderIndex), innerItemCreator.CustomInnerEntityForSubparagraphUnit);
        }

        /// <summary>
        /// The content of the field's result goes before the end of the field.
        /// </summary>
        public void InsertExtractedContent()
        {
            var field = _fieldParserContextFactory.Context.CurrentField;
            var innerItemCreator = ExtractContent();
            if (field == null || innerItemCreator == null)
            {
                return;
            }

            field.ClearBeforeDefaultEndOfField();
            field.InsertBeforeDefaultEndOfField(innerItemCreator.CustomInnerEntityForSubparagraphUnit);
        }

        public void CreateSubParagraphUnitstForHyperlinkInstruction(bool fieldContentIsHidden)
        {
            var features = _fieldParserContextFactory.Context.CurrentInstructionTextFeatures;
            if (!FieldHelpers.IsHyperlink(features.FieldName))
            {
                return;
            }

            _hyperlinkComplexFieldService.CreateHyperlinkSubParagraphUnits(fieldContentIsHidden);
        }

        /// <summary>
        /// Null when there is nothing to move or the field keeps its content as it is.
        /// </summary>
        private FieldInnerItemCreator ExtractContent()
        {
            _dummyContainerService.ExitContainersUntilDummyTagPair();
            var container = _docxParserContext.CurrentContainer;
            if (container == null || container.Count == 0)
            {
                return null;
            }

            var markupData = new List<IAbstractMarkupData>(container);
            var innerItemCreator = _innerSubparagraphUnitCreatorFactory.GetSubparagraphCreator();
            innerItemCreator.CreateSubparagraphUnitForInnerTags(markupData);
            if (innerItemCreator.WillCreateSubparagraphForFieldContent())
            {
                return innerItemCreator;
            }

            // The field's own markup keeps the content.
            container.Clear();
            return null;
        }

        /// <summary>
        /// An entity inside a run is preceded by the start of its run.
        /// </summary>
        private static int RunStartIndex(IList<Entity> entities, int index)
        {
            for (var i = index - 1; i >= 0; i--)
            {
                if (entities[i].Name != "w:r")
                {
                    continue;
                }

                return entities[i].IsStartTag() ? i : index;
            }

            return index;
        }
    }
}
