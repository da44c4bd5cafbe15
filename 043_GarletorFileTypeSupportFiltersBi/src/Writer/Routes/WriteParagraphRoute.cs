/*
 * Rewrites one Para of the current paragraph unit so it carries the translated content. CanHandle
 * accepts entities inside the current unit, in a writer paragraph context, starting with a Para
 * entity. Handle writes the paragraph's start entity at once and buffers everything after it in
 * ParagraphUnitContext.CollectedEntities. When the Para end tag arrives, it writes the paragraph
 * properties, a ParaLine, entities found through metadata locations, the dispatched paragraph
 * content and the end tag, in that order. The context then moves to the next paragraph.
 * _processingStarted is the only state this route keeps between calls.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class WriteParagraphRoute : FilterRoute<MifEntity>
    {
        private readonly MarkupDataDispatcher _markupDataDispatcher;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly Lazy<INativeOutputFileProperties> _outputProperties;
        private readonly EntityWriter _entityWriter;
        private readonly FormattingWriterContext _formattingWriterContext;
        private readonly ParagraphPropertiesWriterService _paragraphPropertiesWriterService;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly TextInsetWriterContext _textInsetWriterContext;
        /// <summary>
        /// Set when the paragraph's start entity is written and cleared at its Para end tag, so
        /// CanHandle also accepts inner entities that are not named Para.
        /// </summary>
        private bool _processingStarted;

        public WriteParagraphRoute(ParagraphUnitContext paragraphUnitContext,
            MarkupDataDispatcher markupDataDispatcher,
            Lazy<INativeOutputFileProperties> outputProperties,
            EntityWriter entityWriter,
            FormattingWriterContext formattingWriterContext,
            ParagraphPropertiesWriterService paragraphPropertiesWriterService,
            EntityScopeContext entityScopeContext,
            TextInsetWriterContext textInsetWriterContext)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _markupDataDispatcher = markupDataDispatcher;
            _outputProperties = outputProperties;
            _entityWriter = entityWriter;
            _formattingWriterContext = formattingWriterContext;
            _paragraphPropertiesWriterService = paragraphPropertiesWriterService;
            _entityScopeContext = entityScopeContext;
            _textInsetWriterContext = textInsetWriterContext;
        }
        protected override bool CanHandle(MifEntity message)
        {
            // Entities outside the current paragraph unit are left to other routes.
            if (!_paragraphUnitContext.IsInsideCurrentParagraphUnit(message.Location))
            {
                return false;
            }

            if (!FilterConstants.WriterParagraphContextTypes.Contains(_paragraphUnitContext
                    .CurrentParagraphMainContext))
            {
                return false;
            }

            // Before processing starts, only a Para entity is accepted. After that, every entity
            // in the unit is taken until the paragraph closes.
            return message.Name == "Para" || _processingStarted;
        }
        protected override void Handle(MifEntity message)
        {
            // Each entity that reaches Handle is marked handled, whether it is written now,
            // collected, or closes the paragraph.
            message.IsHandled = true;
            if (_paragraphUnitContext.CurrentParagraphStartsAt(message.Location))
            {
                _entityWriter.WriteEntity(message);
                _processingStarted = true;
                return;
            }

            // Only an end tag seen while the current scope is Para closes the paragraph. End tags
            // of nested collections fall through and are collected.
            if (message.Type == EntityType.CollectionEndTag &&
                _entityScopeContext.CurrentScope.Name == "Para")
            {
                // Properties come before the content, and the Para end tag is written after both.
                _paragraphPropertiesWriterService.WriteParagraphPropertiesAndFormat();
                WriteParagraphUnitContent();
                _entityWriter.WriteEntity(message);
                // The next paragraph starts with a cleared flag, so CanHandle again waits for a
                // Para entity.
                _paragraphUnitContext.GoToNextParagraph();
                _processingStarted = false;
                return;
            }

            _paragraphUnitContext.CollectedEntities.Add(message);
        }
        private void WriteParagraphUnitContent()
        {
            // The first collected TextRectID, or null if none was collected.
            var textRectangleReference = _paragraphUnitContext.CollectedEntities.FirstOrDefault(e => e.Name == "TextRectID");
            // Hard returns are written for paragraphs; WriteTextLineRoute sets this to true
            // instead.
            _paragraphUnitContext.SkipHardReturns = false;
            _formattingWriterContext.ClearInlineFormatting();
            // Unlike WriteTextLineRoute, paragraph content starts with the current font marked as
            // already written.
            _formattingWriterContext.CurrentFontWasWritten = true;
            WriteTextRectangle(textRectangleReference);
            // Conditional and start-marker entities come before the content, and end-marker and
            // unconditional entities after it.
            WriteMetadataEntitiesIfNecessary("ConditionalToCopyLocation");
            WriteMetadataEntitiesIfNecessary("ConditionalStartMarkerToCopyLocation");
            // The output properties are resolved lazily, on their first use here.
            IParagraph paragraphUnit = _paragraphUnitContext.GetParagraphContentToPublish(_outputProperties.Value);
            _markupDataDispatcher.DispatchContentFrom(paragraphUnit);
            WriteParaline();
            WriteMetadataEntitiesIfNecessary("ConditionalEndMarkerToCopyLocation");
            WriteMetadataEntitiesIfNecessary("UnconditionalToCopyLocation");
            WriteEndOfParaLine();
        }
        private void WriteMetadataEntitiesIfNecessary(string metaKey)
        {
            // The metadata value is a location string stored on the paragraph unit. A missing or
            // empty value means nothing is copied for that key.
            var leafTagsLocation = _paragraphUnitContext.CurrentParagraphUnit.ParagraphUnit.DefaultContext().GetMetaData(metaKey);
            if (string.IsNullOrEmpty(leafTagsLocation))
            {
                return;
            }

            // The parsed location selects the collected leaf or collection that starts there.
            // Those entities are written, each followed by a new line.
            EntityLocation.TryParse(leafTagsLocation, out var entityLocation);
            IEnumerable<MifEntity> entitiesToCopy = _paragraphUnitContext.CollectedLeafOrCollectionStartingAt(entityLocation);
            _entityWriter.WriteEntitiesFollowedByNewLine(entitiesToCopy);
        }
        private void WriteEndOfParaLine()
        {
            // The closing ParaLine tag is written only outside a text inset.
            if (!_textInsetWriterContext.IsInsideTextInset())
            {
                _entityWriter.WriteCollectionEndTagWithComment("ParaLine");
            }
        }
        private void WriteTextRectangle(MifEntity textRectangleReference)
        {
            // A ParaLine is opened outside a text inset, or inside one when the collected entities
            // contain TextInset or TextInsetEnd.
            if (!_textInsetWriterContext.IsInsideTextInset() ||
                _paragraphUnitContext.CollectedEntities.Find(x => x.Name == "TextInset" || x.Name == "TextInsetEnd") != null)
            {
                _entityWriter.WriteCollectionStartTag("ParaLine");
            }

            // The text rectangle reference goes first inside the line, followed by the first
            // InlineComponentEnd, if either was collected.
            if (textRectangleReference != null)
            {
                _entityWriter.WriteEntityFollowedByNewLine(textRectangleReference);
            }

            var inlineComponentEnd = _paragraphUnitContext.CollectedEntities.FirstOrDefault(e => e.Name == "InlineComponentEnd");
            if (inlineComponentEnd != null)
            {
                _entityWriter.WriteEntityFollowedByNewLine(inlineComponentEnd);
            }
        }
        private void WriteParaline()
        {
            if (_textInsetWriterContext.IsInsideTextInset()) // mandatory only if it has textinsets inside
            {
                if (_paragraphUnitContext.CollectedEntities.Find(x => x.Name == "TextInset" || x.Name == "TextInsetEnd") == null) // already wrote if contains start textinset
                {
                    // Each collected ParaLine is rewritten with the entities that lie strictly
                    // between it and the next later entity whose full tag contains "end of
                    // ParaLine". For example, with ParaLine at 1, String at 2, end at 3, ParaLine
                    // at 4, Char at 5 and end at 6, the first pass writes String and the second
                    // writes Char.
                    var paralines = _paragraphUnitContext.CollectedEntities.FindAll(x => x.Name == "ParaLine");
                    foreach (var paraline in paralines)
                    {
                        _entityWriter.WriteCollectionStartTag("ParaLine");
                        var endParalineLocation = _paragraphUnitContext.CollectedEntities.Find(x => x.FullTag.Contains("end of ParaLine") && x.Location.CompareTo(paraline.Location) > 0).Location;
                        // TakeWhile stops at the first entity at or past the end location, so this
                        // relies on the collected entities being in location order.
                        var entitiesToWrite = _paragraphUnitContext.CollectedEntities
                            .Where(entity => entity.Location.CompareTo(paraline.Location) > 0)
                            .TakeWhile(e => e.Location.CompareTo(endParalineLocation) < 0);

                        foreach (var entityToWrite in entitiesToWrite)
                        {
                            _entityWriter.WriteEntity(entityToWrite);
                        }

                        _entityWriter.WriteComment("ParaLine");
                    }
                }
            }
        }
    }
}
