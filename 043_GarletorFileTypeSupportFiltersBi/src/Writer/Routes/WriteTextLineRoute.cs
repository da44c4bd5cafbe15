/*
 * Rewrites a TextLine of the current paragraph unit. The TextLine start entity is written at once
 * and its inner entities are buffered. At the TextLine end tag, the buffered entities are written
 * back up to the first Font, String or Char, followed by the content dispatched from the paragraph
 * unit and then the end tag. Hard returns are set to be skipped and inline formatting is cleared
 * before dispatch. Afterwards the context moves to the next unit. _replaceableEntityFound carries
 * state across HandleInnerEntity calls and is reset at each TextLine start.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class WriteTextLineRoute : FilterRoute<MifEntity>
    {
        /// <summary>
        /// Entity names that mark where the original text begins; from the first of them on, the
        /// original entities are dropped and replaced by the dispatched content.
        /// </summary>
        private static readonly IReadOnlyList<string> ReplaceableTextLineEntities = new[]
        {
            "Font",
            "String",
            "Char"
        };

        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly EntityWriter _entityWriter;
        private readonly MarkupDataDispatcher _markupDataDispatcher;
        private readonly Lazy<INativeOutputFileProperties> _outputFileProperties;
        private readonly FormattingWriterContext _formattingWriterContext;
        private readonly EntityScopeContext _entityScopeContext;
        /// <summary>
        /// Once set, it stays set until the next TextLine start, so every later inner entity is
        /// skipped. For example, with TLOrigin, TLAlignment, Font, String and TLLanguage collected,
        /// only TLOrigin and TLAlignment are written.
        /// </summary>
        private bool _replaceableEntityFound;
        public WriteTextLineRoute(ParagraphUnitContext paragraphUnitContext,
            EntityWriter entityWriter,
            MarkupDataDispatcher markupDataDispatcher,
                Lazy<INativeOutputFileProperties> outputFileProperties,
            FormattingWriterContext formattingWriterContext,
            EntityScopeContext entityScopeContext)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _entityWriter = entityWriter;
            _markupDataDispatcher = markupDataDispatcher;
            _outputFileProperties = outputFileProperties;
            _formattingWriterContext = formattingWriterContext;
            _entityScopeContext = entityScopeContext;
        }
        protected override bool CanHandle(MifEntity message)
        {
            if (!_paragraphUnitContext.IsInsideCurrentParagraphUnit(message.Location))
            {
                return false;
            }

            // There is no entity-name check here, so every entity inside a TextLine unit is
            // accepted.
            return _paragraphUnitContext.CurrentParagraphHasMainContextName(FilterConstants.CustomContextInfos.TextLine.Name);
        }
        protected override void Handle(MifEntity message)
        {
            message.IsHandled = true;

            if (_paragraphUnitContext.CurrentParagraphStartsAt(message.Location))
            {
                // Reset here so the skipping decision starts fresh for each TextLine.
                _replaceableEntityFound = false;
                _entityWriter.WriteEntity(message);
                return;
            }

            // Only an end tag seen while the scope is TextLine finishes the unit; other end tags
            // are collected.
            if (message.Type == EntityType.CollectionEndTag &&
                _entityScopeContext.CurrentScope.Name == "TextLine")
            {
                foreach (var entity in _paragraphUnitContext.CollectedEntities)
                {
                    HandleInnerEntity(entity);
                }
                // With this flag set, WriteTextRoute drops hard-return characters from the
                // dispatched text.
                _paragraphUnitContext.SkipHardReturns = true;
                _formattingWriterContext.ClearInlineFormatting();
                // The current font is marked as not yet written before the content is dispatched.
                _formattingWriterContext.CurrentFontWasWritten = false;
                WriteParagraphUnitContent();
                // The original end tag closes the TextLine after the new content.
                _entityWriter.WriteEntity(message);
                MoveToNextParagraphUnit();
                return;
            }

            _paragraphUnitContext.CollectedEntities.Add(message);
        }

        private void HandleInnerEntity(MifEntity entity)
        {
            if (_replaceableEntityFound)
            {
                return;
            }

            if (ReplaceableTextLineEntities.Contains(entity.Name))
            {
                _replaceableEntityFound = true;
                return;
            }

            _entityWriter.WriteEntity(entity);
        }
        private void WriteParagraphUnitContent()
        {
            var paragraphUnit = _paragraphUnitContext.GetParagraphContentToPublish(_outputFileProperties.Value);
            _markupDataDispatcher.DispatchContentFrom(paragraphUnit);
        }
        private void MoveToNextParagraphUnit()
        {
            // Formatting state is reset again after the end tag, so the next unit starts with no
            // inline formatting left over.
            _formattingWriterContext.ClearInlineFormatting();
            _formattingWriterContext.CurrentFontWasWritten = false;
            _paragraphUnitContext.GoToNextParagraph();
        }
    }
}
