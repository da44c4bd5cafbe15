/*
 * Opens a table found inside a field when the entity starts a table. It opens a table in the table
 * context and gives it fresh content: a new id, an empty XML list, field paragraph metadata, a
 * field content handler and the current relationship file name. It then adds an entity to the
 * current field that refers to that content by the context's current id. Finally it pauses the
 * inside-field option and pushes the table state. The table end consumer later resumes the option
 * and pops the state.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Table;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field
{
    internal class TableFieldStartConsumer
    {
        private readonly TableParserContext _tableParserContext;
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly FieldParserContextFactory _fieldParserContextFactory;
        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;

        public TableFieldStartConsumer(TableParserContext tableParserContext,
                                       RelationshipParserContext relationshipParserContext,
                                       FieldParserContextFactory fieldParserContextFactory,
                                       ParseStringToEntitiesService parseStringToEntitiesService)
        {
            _tableParserContext = tableParserContext;
            _relationshipParserContext = relationshipParserContext;
            _fieldParserContextFactory = fieldParserContextFactory;
            _parseStringToEntitiesService = parseStringToEntitiesService;
        }

        public void Consume(Entity entity)
        {
            if (!entity.IsStartOfTableTag())
            {
                return;
            }

            _tableParserContext.OpenTable();
            // A new Guid per table keeps this content apart from any other table's content, and
            // the empty Xml list is filled as the table is parsed.
            _tableParserContext.CurrentContent = new TableContent
            {
                Id = Guid.NewGuid(),
                Xml = new List<Entity>(),
                DefaultMetadataForParagraphUnits = new KeyValuePair<string, string>("FieldParagraph", bool.TrueString),
                ContentHandler = new FieldBilingualContentHandler(_tableParserContext),
                FileName = _relationshipParserContext.CurrentParsedRelationshipFileName
            };

            // The tag's contentId carries the context's CurrentId. Only the first entity parsed
            // from this string is added to the field.
            var customTableEntity = string.Format("<customtabletag contentId=\"{0}\"/>", _tableParserContext.CurrentId);
            var parsedCustomEntity = _parseStringToEntitiesService.GetFirstEntity(customTableEntity);
            _fieldParserContextFactory.Context.CurrentField.Add(parsedCustomEntity);
            // The table is opened and its content set before the option is paused and the state is
            // pushed, matching the reverse order used when the table ends.
            _fieldParserContextFactory.Context.FieldContextProperties.PauseInsideFieldOption();
            _tableParserContext.PushState();
        }
    }
}
