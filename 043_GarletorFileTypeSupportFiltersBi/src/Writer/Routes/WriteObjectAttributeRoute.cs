/*
 * Replaces the Value of an ObjectAttribute with its translation through a small state machine. The
 * ObjectAttribute start inside the current paragraph unit switches the route into attribute mode.
 * In that mode CanHandle accepts every entity until the collection end tag, which leaves the mode
 * and advances the paragraph cursor. Inside, the first Value tag is replaced by the translated
 * text and every later Value is marked handled without output. Other entities, including the start
 * and end tags, stay unhandled.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class WriteObjectAttributeRoute : FilterRoute<MifEntity>
    {
        private readonly EntityWriter _entityWriter;
        private readonly Lazy<INativeOutputFileProperties> _outputProperties;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly ParagraphTextAndPlaceholderVisitor _textExtractor;
        /// <summary>
        /// True from the ObjectAttribute start until its collection end tag; while set, every
        /// entity is routed here.
        /// </summary>
        private bool _insideAttributeBeingProcessed;
        /// <summary>
        /// Reset at each attribute start, so at most one translation is written per attribute even
        /// with several Value tags.
        /// </summary>
        private bool _currentTranslationWritten;

        public WriteObjectAttributeRoute(ParagraphUnitContext paragraphUnitContext,
            ParagraphTextAndPlaceholderVisitor textExtractor, EntityWriter entityWriter, 
            Lazy<INativeOutputFileProperties> outputProperties)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _textExtractor = textExtractor;
            _entityWriter = entityWriter;
            _outputProperties = outputProperties;
            _insideAttributeBeingProcessed = false;
        }

        protected override bool CanHandle(MifEntity message)
        {
            if (_insideAttributeBeingProcessed)
            {
                return true;
            }

            return message.Name == "ObjectAttribute"
                   && _paragraphUnitContext.IsInsideCurrentParagraphUnit(message.Location);
        }

        protected override void Handle(MifEntity message)
        {
            if (!_insideAttributeBeingProcessed)
            {
                _insideAttributeBeingProcessed = true;
                _currentTranslationWritten = false;
                return;
            }

            if (message.Type == EntityType.CollectionEndTag)
            {
                _insideAttributeBeingProcessed = false;
                _paragraphUnitContext.GoToNextParagraph();
                return;
            }

            if (message.Name == "Value")
            {
                if (_currentTranslationWritten == false)
                {
                    var paragraphContent = _textExtractor.CollectParagraphText(
                        _paragraphUnitContext.GetParagraphContentToPublish(_outputProperties.Value));

                    var chunks = new List<string>(paragraphContent.SplitUp(300));
                    var chunksCount = chunks.Count;
                    // The chunks from SplitUp are written as separate Value tags: all but the last
                    // get a newline, and the last is written bare. Example: three chunks give two
                    // tags with newlines, then one without.
                    for (var i = 0; i < chunksCount - 1; i++)
                    {
                        _entityWriter.WriteQuotedLeafTagFollowedByNewLine("Value", chunks[i].EscapeForMif(true));
                    }
                    _entityWriter.WriteQuotedLeafTag("Value", chunks[chunksCount - 1].EscapeForMif(true));

                    _currentTranslationWritten = true;
                }

                message.IsHandled = true;
            }
        }
    }
}
