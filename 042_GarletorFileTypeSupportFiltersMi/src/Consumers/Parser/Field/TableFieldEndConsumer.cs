/*
 * Closes a table opened inside a field and folds its paragraph units back into the table's entity
 * list. It acts only when the entity before the last one in the parser's entity list ends a table.
 * It then closes the table, resumes the inside-field option that was paused at the table start,
 * and creates the structure unit for a non-translatable table. Next it rewrites the stored table
 * XML for each paragraph unit. Popping the table state comes last.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field
{
    internal class TableFieldEndConsumer
    {
        private readonly TableParserContext _tableParserContext;
        private readonly DocxParserContext _docxParserContext;
        private readonly FieldParserContextFactory _fieldParserContextFactory;
        private readonly InnerSubParagraphUnitCreator _innerSubParagraphUnitCreator;
        private readonly TableParserService _tableService;

        public TableFieldEndConsumer(TableParserContext tableParserContext,
                                     DocxParserContext docxParserContext,
                                     FieldParserContextFactory fieldParserContextFactory,
                                     InnerSubParagraphUnitCreator innerSubParagraphUnitCreator,
                                     TableParserService tableService)
        {
            _tableParserContext = tableParserContext;
            _docxParserContext = docxParserContext;
            _fieldParserContextFactory = fieldParserContextFactory;
            _innerSubParagraphUnitCreator = innerSubParagraphUnitCreator;
            _tableService = tableService;
        }

        public void Consume()
        {
            // The entity checked is the one before the last in the list, not the last one.
            var lastButOneEntityFromDocx = _docxParserContext.Entities.LastButOne();
            if (!lastButOneEntityFromDocx.IsEndOfTableTag())
            {
                return;
            }

            _tableParserContext.CloseTable();
            // This matches the PauseInsideFieldOption call made when the table was opened by the
            // table start consumer.
            _fieldParserContextFactory.ComplexFieldContext.FieldContextProperties.ResumeInsideFieldOption();
            // The structure unit is created before the loop, so a unit it adds to ParagraphUnits
            // is rewritten like the others.
            _tableService.CreateStructureParagraphUnitForNonTranslatableTable();

            foreach (var tableParagraphUnit in _tableParserContext.ParagraphUnits)
            {
                UpdateTableXmlBasedOnParagraphUnits(tableParagraphUnit);
            }
            // PopState matches the PushState from the table start and runs after the loop, so
            // every update reads the same CurrentContent.
            _tableParserContext.PopState();
        }

        /// <summary>
        /// Converts the unit into a field sub-paragraph, then puts the creator's custom inner
        /// entity into the table XML in place of the unit's own entities.
        /// </summary>
        private void UpdateTableXmlBasedOnParagraphUnits(IParagraphUnit paragraphUnit)
        {
            _innerSubParagraphUnitCreator.ConvertParagraphUnitInFieldSubParagraph(paragraphUnit);

            var tableDefinition = _tableParserContext.CurrentContent.Xml;

            int startLocation;
            int endLocation;
            // Units marked as default text paragraphs, and units lacking a start or an end
            // location, skip the cut and get the custom entity at the front of the list.
            var hasTextInsideTableCell = paragraphUnit.DefaultContextContainsMetadata("DefaultTextParagraph");
            if (!hasTextInsideTableCell && paragraphUnit.TryGetStartLocation(out startLocation) && paragraphUnit.TryGetEndLocation(out endLocation))
            {
                // The IsBetween bounds are decided by that extension; the end-location entity is
                // looked up right after, and where it is gone the unit is not put back.
                tableDefinition.RemoveAll(x => x.IsBetween(startLocation, endLocation));

                // FirstOrDefault gives null when no entity has the end position, and IndexOf then
                // returns -1. For example, with locations 12 and 18, the custom entity goes to the
                // index that the entity at position 18 holds after the removal.
                var insertEntity = tableDefinition.FirstOrDefault(x => x.Position == endLocation);
                var endOfTableIndex = tableDefinition.IndexOf(insertEntity);
                if (endOfTableIndex < 0)
                {
                    return;
                }
                // For a non-translatable table, the end-location entity itself is replaced by the
                // custom entity. Otherwise the custom entity is inserted just before it.
                if (paragraphUnit.DefaultContextContainsMetadata(TableConstants.IsNonTranslatableTableMetadaKey))
                {
                    tableDefinition.RemoveAt(endOfTableIndex);
                }
                tableDefinition.Insert(endOfTableIndex, _innerSubParagraphUnitCreator.CustomInnerEntityForSubparagraphUnit);
            }
            else
            {
                // Index 0 puts the custom entity ahead of everything already collected for the
                // table.
                tableDefinition.Insert(0, _innerSubParagraphUnitCreator.CustomInnerEntityForSubparagraphUnit);
            }
        }
    }
}
