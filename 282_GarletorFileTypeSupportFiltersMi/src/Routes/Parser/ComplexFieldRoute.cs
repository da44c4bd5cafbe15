/*
 * Turns WordprocessingML complex fields, made of begin, separate and end field characters with
 * runs between them, into bilingual content. Handle reacts only to field characters. On a begin it
 * initializes the shared complex-field context and subscribes ProcessedReferenceContent to the
 * reference content event. From then on that handler sees every processed run: it collects the run
 * text, tracks nesting, and on the matching end outputs the field through the placeholder or
 * hyperlink services and restores the container stack. The subscription is dropped when no complex
 * field remains in progress or when the field type is not translatable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.InstructionTextProcessors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class ComplexFieldRoute
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly ReferenceContentContext _referenceContentContext;
        private readonly ComplexFieldParserProcessingContext _complexFieldParserContext;
        private readonly TrackChangesParserContext _trackChangesParserContext;
        private readonly Services.FieldProcessorService _fieldProcessorService;
        private readonly GenericInstructionTextProcessor _genericInstructionTextProcessor;
        private readonly CreatePlaceholderForComplexFieldConsumer _createPlaceholderForComplexFieldConsumer;
        private readonly Services.Hyperlink.HyperlinkComplexFieldService _hyperlinkComplexFieldService;
        private readonly Services.FieldWithoutTranslatableContentService _fieldWithoutTranslatableContentService;
        private readonly CreatePlaceholderAndExtractTextForComplexFieldConsumer _createPlaceholderAndExtractTextForComplexFieldConsumer;
        /// <summary>
        /// Text of the run holding the closing field character. It is set only while an end is
        /// being handled, so that OutputParsedField can append it to a hyperlink's value content,
        /// and is reset to null afterwards.
        /// </summary>
        private string _currentFieldEndRun;

        public ComplexFieldRoute(DocxParserProcessingContext docxParserContext,
            ReferenceContentContext referenceContentContext,
            ComplexFieldParserProcessingContext complexFieldParserContext,
            TrackChangesParserContext trackChangesParserContext, Services.FieldProcessorService fieldProcessorService,
            GenericInstructionTextProcessor genericInstructionTextProcessor,
            CreatePlaceholderForComplexFieldConsumer createPlaceholderForComplexFieldConsumer,
            Services.Hyperlink.HyperlinkComplexFieldService hyperlinkComplexFieldConsumer,
            Services.FieldWithoutTranslatableContentService fieldWithoutTranslatableContentService,
            CreatePlaceholderAndExtractTextForComplexFieldConsumer createPlaceholderAndExtractTextForComplexFieldConsumer)
        {
            _docxParserContext = docxParserContext;
            _referenceContentContext = referenceContentContext;
            _complexFieldParserContext = complexFieldParserContext;
            _trackChangesParserContext = trackChangesParserContext;
            _fieldProcessorService = fieldProcessorService;
            _genericInstructionTextProcessor = genericInstructionTextProcessor;
            _createPlaceholderForComplexFieldConsumer = createPlaceholderForComplexFieldConsumer;
            _hyperlinkComplexFieldService = hyperlinkComplexFieldConsumer;
            _fieldWithoutTranslatableContentService = fieldWithoutTranslatableContentService;
            _createPlaceholderAndExtractTextForComplexFieldConsumer = createPlaceholderAndExtractTextForComplexFieldConsumer;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != WordmlConstants.Entities.FieldCharacter) return;

            // Only opening or self-closing field characters are accepted, and closing tags are
            // ignored. Every accepted one is marked handled, even a separate or an end, because
            // those are processed in ProcessedReferenceContent instead.
            if (entity.EntityType != EntityType.EmptyTag && entity.EntityType != EntityType.StartTag) return;

            _docxParserContext.SetEntityHandled();

            var fieldCharType = _complexFieldParserContext.GetFieldCharacterType(entity);
            if (fieldCharType != WordmlConstants.Attributes.ComplexFields.Begin) return;

            // A begin starts a new field in the context and records whether it sits inside a
            // revision marker.
            _complexFieldParserContext.InitializeContext(_trackChangesParserContext.IsInsideRevisionMarker);
            RegisterToReferenceContent();
        }

        private void RegisterToReferenceContent()
        {
            // Removing the handler before adding it keeps it attached exactly once, so a nested
            // begin does not make each later run be processed twice.
            _referenceContentContext.ReferenceContentProcessed -= ProcessedReferenceContent;
            _referenceContentContext.ReferenceContentProcessed += ProcessedReferenceContent;
        }

        private void ProcessedReferenceContent(ReferenceContent referenceContent)
        {
            // For a table of contents the run text is not added to the field, since its inner
            // fields are only counted below.
            if (_complexFieldParserContext.LastParsedFieldTokenValue != FieldConstants.FieldTypeTableOfContents)
                _complexFieldParserContext.AddRunToLastField(referenceContent.RetrievedContent.ToString());

            // If the instruction text names a non-translatable field type, the handler detaches at
            // once, so the rest of that field's runs get no field processing here.
            if (_fieldWithoutTranslatableContentService.IsNotTranslatableField(_complexFieldParserContext.GetFieldTypeFromInstructionText()))
            {
                _referenceContentContext.ReferenceContentProcessed -= ProcessedReferenceContent;
                return;
            }

            var fieldType = GetFieldType(referenceContent);
            if (String.IsNullOrEmpty(fieldType)) return;
            switch (fieldType)
            {
                case WordmlConstants.Attributes.ComplexFields.Begin:
                    // Inside a table of contents, an inner begin only increments the nesting
                    // count. For example, a begin followed by another begin before any end brings
                    // the count to 2.
                    if (_complexFieldParserContext.LastParsedFieldTokenValue == FieldConstants.FieldTypeTableOfContents)
                    {
                        _complexFieldParserContext.NumberOfInnerFields += 1;
                        return;
                    }
                    // If this run contains formatting, an empty formatting tag pair that was just
                    // opened is moved inside the field's dummy container.
                    var contentFormattingExistInsideCurrentComplexField = ContainsContentFormattingEntities(referenceContent.Entities);
                    EnterDummyTagPairContainer(contentFormattingExistInsideCurrentComplexField);
                    _complexFieldParserContext.LastFieldStartPosition = referenceContent.Entities.First().Position;
                    break;
                case WordmlConstants.Attributes.ComplexFields.Separate:
                    _complexFieldParserContext.SeparateTypeWasProcessedOnLastField = true;
                    ProcessParsedField();
                    break;
                case WordmlConstants.Attributes.ComplexFields.End:
                    // The position of the run's last entity marks where the field ends, and it is
                    // recorded before the nesting checks.
                    _complexFieldParserContext.LastFieldEndPosition = referenceContent.Entities.Last().Position;
                    // An inner field of a table of contents closes by decrementing the count and
                    // unwinding containers back to the dummy tag pair. With the count at 2, two
                    // ends are needed before the table of contents' own end gets past this point.
                    if (_complexFieldParserContext.LastParsedFieldTokenValue == FieldConstants.FieldTypeTableOfContents &&
                        _complexFieldParserContext.NumberOfInnerFields > 0)
                    {
                        _complexFieldParserContext.NumberOfInnerFields -= 1;
                        _fieldProcessorService.ExitContainersUntilDummyTagPair();
                        return;
                    }
                    if (_complexFieldParserContext.NumberOfInnerFields != 0) return;
                    _currentFieldEndRun = referenceContent.RetrievedContent.ToString();
                    // A field with no separate character is processed here, so ProcessParsedField
                    // still runs before output.
                    if (!_complexFieldParserContext.SeparateTypeWasProcessedOnLastField)
                        ProcessParsedField();
                    OutputParsedField();
                    // The field is output before leaving the dummy tag pair, which then hands its
                    // contents to the parent container. The field's properties are removed only
                    // after that.
                    _fieldProcessorService.ExitDummyTagPairContainerAndMoveAllContentsToParent(false);
                    _complexFieldParserContext.RemoveLastComplexFieldProperties();
                    // While nested fields are still open the handler stays subscribed; it is
                    // detached once the last one closes.
                    if (!_complexFieldParserContext.IsProcessingComplexField)
                        _referenceContentContext.ReferenceContentProcessed -= ProcessedReferenceContent;
                    _currentFieldEndRun = null;
                    break;
            }
        }

        /// <summary>
        /// Returns the type of the first field character among the run's entities, or an empty
        /// string when the run has none.
        /// </summary>
        private string GetFieldType(ReferenceContent referenceContent)
        {
            var fieldCharacterEntity = referenceContent.Entities.FirstOrDefault(e => e.Name == WordmlConstants.Entities.FieldCharacter);
            if (fieldCharacterEntity == null)
                return String.Empty;
            var fieldType = _complexFieldParserContext.GetFieldCharacterType(fieldCharacterEntity);
            return fieldType;
        }

        private bool ContainsContentFormattingEntities(IEnumerable<Entity> entities)
        {
            // Returns true when any entity name is in FormattingConstants.KnownEntities; an empty
            // sequence gives false.
            return entities.Any(currentEntity => FormattingConstants.KnownEntities.Contains(currentEntity.Name));
        }

        private void EnterDummyTagPairContainer(bool formattingExistsInsideField)
        {
            var cfTagContainer = GetCfTagContainer(formattingExistsInsideField);

            // The formatting tag pair is detached before this switch, because after it the current
            // container is the dummy tag pair. The tag pair is then re-added inside the dummy
            // container as the new current container.
            _fieldProcessorService.SetDummyTagPairAsCurrentContainer();

            if (cfTagContainer != null)
                _docxParserContext.AddContainerAndSetAsCurrentContainer(cfTagContainer);
        }

        private ITagPair GetCfTagContainer(bool formattingExistsInsideField)
        {
            // Only an empty current container qualifies, so a formatting container that already
            // holds content stays where it is.
            if (!formattingExistsInsideField || _docxParserContext.CurrentContainerElementsCount != 0)
                return null;
            if (_docxParserContext.CurrentContainerIsOfType<Framework.Bilingual.TagPair>() == false) return null;

            var cfTagContainer = _docxParserContext.CurrentContainer as ITagPair;
            // The tag pair must carry the content-formatting metadata key; any other tag pair is
            // left in place.
            if (cfTagContainer == null || !cfTagContainer.TagProperties.MetaDataContainsKey(BilingualContentConstants.ContentFormattingTagPairTypeKey))
                return null;

            // The code exits the container first and then detaches it, so the returned tag pair
            // can be added under the dummy container.
            _docxParserContext.ExitCurrentContainer();
            cfTagContainer.RemoveFromParent();
            return cfTagContainer;
        }

        private void ProcessParsedField()
        {
            if (_complexFieldParserContext.LastParsedFieldTokenValue == FieldConstants.FieldTypeTableOfContents) return;

            // Parsing the instruction text refreshes the stored tokens before the field type is
            // read back.
            var complexFieldType = LastParsedFieldTokenValue();

            if (String.IsNullOrEmpty(complexFieldType)) return;

            // For example, a type missing from PlaceholderFieldTypes has its last field position
            // skipped, and so does a hyperlink even if it is present there.
            if (IsPositionSkipped(complexFieldType))
            {
                _complexFieldParserContext.SkipLastFieldPosition();
            }

            if (FieldConstants.FieldTypeHyperlink == complexFieldType)
            {
                _hyperlinkComplexFieldService.HandleHyperlinkField(WordmlConstants.Attributes.ComplexFields.Separate);
            }
        }

        private static bool IsPositionSkipped(string complexFieldType)
        {
            return !FieldConstants.PlaceholderFieldTypes.ContainsKey(complexFieldType) ||
                     FieldConstants.FieldTypeHyperlink == complexFieldType;
        }

        /// <summary>
        /// A field type can match both placeholder lists; only the first matching branch runs. Hyperlinks
        /// additionally receive the end run text before their end handling.
        /// </summary>
        private void OutputParsedField()
        {
            // In both placeholder branches, containers are unwound to the dummy tag pair before
            // any consumer runs.
            var fieldType = _complexFieldParserContext.LastParsedFieldTokenValue;
            if (FieldConstants.PlaceholderFieldTypes.ContainsKey(fieldType))
            {
                _fieldProcessorService.ExitContainersUntilDummyTagPair();
                _createPlaceholderForComplexFieldConsumer.Consume(WordmlConstants.Attributes.ComplexFields.End);
            }
            else if (FieldConstants.PlaceholderAndExtractTextFieldTypes.ContainsKey(fieldType))
            {
                _fieldProcessorService.ExitContainersUntilDummyTagPair();
                // Extract-text fields inside a deleted revision are consumed only when track
                // changes are not applied before opening.
                if (NeedToProcessField())
                    _createPlaceholderAndExtractTextForComplexFieldConsumer.Consume(WordmlConstants.Attributes.ComplexFields.End);
            }
            {
                // This block is not part of the else-if chain, so a hyperlink type is handled here
                // whichever branch above ran, compared case-insensitively.
                if (string.Equals(FieldConstants.FieldTypeHyperlink, fieldType, StringComparison.OrdinalIgnoreCase))
                {
                    _complexFieldParserContext.AddRunToLastFieldValueContent(_currentFieldEndRun, true);
                    _hyperlinkComplexFieldService.HandleHyperlinkField(WordmlConstants.Attributes.ComplexFields.End);
                }
            }
        }

        /// <summary>
        /// Equivalent to "not both inside a deleted revision and ApplyTrackChangesBeforeOpening
        /// set". For example, deleted with the setting true gives false, and every other
        /// combination gives true.
        /// </summary>
        bool NeedToProcessField()
        {
            return (_trackChangesParserContext.IsInsideDeletedRevisionMarker && !_docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening) || !_trackChangesParserContext.IsInsideDeletedRevisionMarker;
        }

        string LastParsedFieldTokenValue()
        {
            var fieldTokenList = _genericInstructionTextProcessor.ExtractFieldTokens(_complexFieldParserContext.LastFieldInstructionText);
            // With no tokens the method returns empty without touching the stored tokens, which
            // makes ProcessParsedField stop.
            if (fieldTokenList == null || fieldTokenList.Count <= 0) return String.Empty;

            _complexFieldParserContext.LastParsedFieldInstructionTokens = fieldTokenList;
            var lastParsedFieldTokenValue = _complexFieldParserContext.LastParsedFieldTokenValue;
            return lastParsedFieldTokenValue ?? String.Empty;
        }
    }
}
