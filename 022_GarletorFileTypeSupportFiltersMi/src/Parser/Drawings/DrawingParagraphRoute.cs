/*
 * Tracks paragraph boundaries in drawing text and joins paragraphs with newlines. On a start tag,
 * the first paragraph of a text box records its position, and each later paragraph instead adds a
 * '\n' text to the drawing text context. Every paragraph start then opens new paragraph properties
 * and clears run formatting state. An end tag records the end position. Each later paragraph
 * overwrites that position, so it ends up holding the last paragraph's end.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class DrawingParagraphRoute : IRoute<Entity>
    {
        private readonly DrawingTextContext _drawingTextContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly DrawingRunPropertiesTagPairMerger _drawingRunPropertiesTagPairMerger;

        public DrawingParagraphRoute(DrawingTextContext drawingTextContext, GarletorFrameworkService garletorFrameworkService,
            DrawingRunPropertiesTagPairMerger drawingRunPropertiesTagPairMerger)
        {
            _drawingTextContext = drawingTextContext;
            _garletorFrameworkService = garletorFrameworkService;
            _drawingRunPropertiesTagPairMerger = drawingRunPropertiesTagPairMerger;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("p"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                HandleParagraphStart(entity);
                return;
            }

            if (entity.IsEndTag())
            {
                _drawingTextContext.ParagraphEndPosition = entity.Position;
            }
        }

        private void HandleParagraphStart(Entity entity)
        {
            // For three paragraphs, the start position is set at the first one, and two newlines
            // are added, one before the second and one before the third.
            if (IsFirstParagraphInTextBox())
            {
                _drawingTextContext.ParagraphStartPosition = entity.Position;
            }
            else
            {
                BuildNewLineText();
            }

            _drawingTextContext.AddNewParagraphProperties();
            // Run formatting and the previous tag pair are reset so the new paragraph's runs are
            // not merged with formatting from the previous paragraph.
            _drawingRunPropertiesTagPairMerger.ClearFormattingProperties();
            _drawingTextContext.PreviousFormattingTagPair = null;
        }

        private bool IsFirstParagraphInTextBox()
        {
            // This is only correct if ParagraphStartPosition holds no value when a new text box
            // begins.
            return !(_drawingTextContext.ParagraphStartPosition.HasValue);
        }

        private void BuildNewLineText()
        {
            var text = _garletorFrameworkService.CreateText('\n');

            _drawingTextContext.Add(text);
        }
    }
}
