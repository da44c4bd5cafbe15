/*
 * Tracks the illustrations being read on the IllustrationParserContext stack. StartNewIllustration
 * and CloseIllustration frame a drawing or picture, and PerformIllustrationStartedSteps and
 * PerformIllustrationEndedSteps frame the parts nested in it. Entering an outermost illustration
 * switches the bilingual content handler to NewIllustrationContentHandler, and closing the
 * outermost one switches it back. _switchedContentHandlers counts switches not yet undone, so a
 * close without a matching switch changes nothing. ExtractOldIllustrationProperties copies a VML
 * shape's id, name, alternative text and hyperlink onto the current illustration.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    /// <summary>
    /// Follows the illustrations being read: a drawing or picture starts one, the graphics,
    /// groups, canvases, charts and diagrams in it start illustrations inside it. While an
    /// illustration is read, the paragraphs read in it (its text boxes) are kept with it instead
    /// of being given out.
    /// </summary>
    internal class IllustrationParserService
    {
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly SwitchCurrentInstanceService _switchCurrentInstanceService;
        private readonly NewIllustrationContentHandler _newIllustrationContentHandler;
        private readonly TextVisibilityService _textVisibilityService;
        private readonly DocxParserContext _docxParserContext;
        private readonly TrackChangesParserContext _trackChangesParserContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly AlternateContentContext _alternateContentContext;
        private readonly DocxTextConversionService _docxTextConversionService;
        /// <summary>
        /// This count is raised only for an outermost start and lowered only for an outermost
        /// close, so nested drawings never stack extra handler switches.
        /// </summary>
        private int _switchedContentHandlers;

        public IllustrationParserService(IllustrationParserContext illustrationParserContext, SwitchCurrentInstanceService switchCurrentInstanceService,
            NewIllustrationContentHandler newIllustrationContentHandler, TextVisibilityService textVisibilityService, DocxParserContext docxParserContext,
            TrackChangesParserContext trackChangesParserContext, EntityScopeContext entityScopeContext, AlternateContentContext alternateContentContext,
            DocxTextConversionService docxTextConversionService)
        {
            _illustrationParserContext = illustrationParserContext;
            _switchCurrentInstanceService = switchCurrentInstanceService;
            _newIllustrationContentHandler = newIllustrationContentHandler;
            _textVisibilityService = textVisibilityService;
            _docxParserContext = docxParserContext;
            _trackChangesParserContext = trackChangesParserContext;
            _entityScopeContext = entityScopeContext;
            _alternateContentContext = alternateContentContext;
            _docxTextConversionService = docxTextConversionService;
        }

        /// <summary>
        /// A drawing (w:drawing) or a picture (w:pict) starts.
        /// </summary>
        public virtual void StartNewIllustration(Entity entity)
        {
            // A new illustration counts as outermost when none is current, or when the current one
            // has already had its end tag processed.
            var isOutermost = _illustrationParserContext.CurrentIllustration == null || _illustrationParserContext.CurrentIllustration.EndTagWasProcessed;
            _illustrationParserContext.CreateIllustration(null);
            var illustration = _illustrationParserContext.CurrentIllustration;
            illustration.StartEntityPosition = entity.Position;
            // "|=" means the flag can only be turned on. The illustration is hidden when the run
            // is hidden or it lies inside a deleted revision.
            illustration.IsHidden |= _textVisibilityService.IsCurrentRunHidden() || _trackChangesParserContext.IsInsideDeletedRevisionMarker;
            // The style name is set only once: the current scope's name, or the entity's own name
            // when there is no scope.
            if (_textVisibilityService.IsCurrentRunNonTranslatable() && string.IsNullOrEmpty(illustration.NonTranslatableStyleName))
            {
                illustration.NonTranslatableStyleName = _entityScopeContext.CurrentScope?.Name ?? entity.Name;
            }

            // Only the outermost illustration switches the handler, and CloseIllustration undoes
            // that switch.
            if (isOutermost)
            {
                _switchCurrentInstanceService.SwitchCurrentInstance<IBilingualContentHandler>(_newIllustrationContentHandler);
                _switchedContentHandlers++;
            }
        }

        /// <summary>
        /// A part of the illustration being read starts (a graphic, a group, a chart, a diagram):
        /// an illustration inside it, of the type given or of the one around it.
        /// </summary>
        public virtual void PerformIllustrationStartedSteps(IllustrationType? illustrationType = null)
        {
            var parent = _illustrationParserContext.CurrentIllustration;
            // The type given wins; otherwise the parent's type is used, or null when there is
            // neither.
            _illustrationParserContext.CreateIllustration(illustrationType ?? parent?.IllustrationType);
            var illustration = _illustrationParserContext.CurrentIllustration;
            // The start is the position of the last entity read, or 0 if none has been read yet.
            illustration.StartEntityPosition = _docxParserContext.Entities.LastOrDefault()?.Position ?? 0;
            // Visibility is taken from the run only when there is no open parent. Inside an open
            // parent the flag is left as CreateIllustration set it.
            if (parent == null || parent.EndTagWasProcessed)
            {
                illustration.IsHidden = _textVisibilityService.IsCurrentRunHidden();
            }
        }

        /// <summary>
        /// The part started last ends.
        /// </summary>
        public virtual void PerformIllustrationEndedSteps()
        {
            var illustration = _illustrationParserContext.CurrentIllustration;
            if (illustration == null)
            {
                return;
            }

            // With no entities read, the end is one past the start; a start of 0 gives an end of
            // 1.
            illustration.EndEntityPosition = _docxParserContext.Entities.LastOrDefault()?.Position ?? illustration.StartEntityPosition + 1;
            // Unlike CloseIllustration, this pop does not add the part to ProcessedIllustrations.
            _illustrationParserContext.IllustrationsStack.Pop();
        }

        /// <summary>
        /// The drawing or picture ends: it is read, and the paragraphs read after it are given out
        /// again.
        /// </summary>
        public virtual void CloseIllustration(Entity entity)
        {
            var illustration = _illustrationParserContext.CurrentIllustration;
            if (illustration == null)
            {
                return;
            }

            illustration.EndEntityPosition = entity.Position;
            _illustrationParserContext.IllustrationsStack.Pop();
            // Only illustrations closed here are recorded as processed.
            _illustrationParserContext.ProcessedIllustrations.Add(illustration);

            // Example: a drawing in a text box of another drawing. The inner close finds the outer
            // drawing still open, so the handler is kept. The outer close finds none open,
            // switches back and lowers the count from 1 to 0.
            var isOutermost = _illustrationParserContext.CurrentIllustration == null || _illustrationParserContext.CurrentIllustration.EndTagWasProcessed;
            if (isOutermost && _switchedContentHandlers > 0)
            {
                _switchCurrentInstanceService.SwitchBackToPreviousInstance<IBilingualContentHandler>();
                _switchedContentHandlers--;
            }
        }

        /// <summary>
        /// The properties of a VML shape: its id, its alternative text (alt) and title (o:title),
        /// its hyperlink (href, with its title as tooltip).
        /// </summary>
        public virtual void ExtractOldIllustrationProperties(Entity entity)
        {
            var illustration = _illustrationParserContext.CurrentIllustration;
            // End tags carry no properties, so they are ignored.
            if (illustration == null || entity.IsEndTag())
            {
                return;
            }

            // "??" keeps the first id and name found. The name prefers o:spid and falls back to
            // id.
            illustration.Id = illustration.Id ?? entity.GetAttributeValue("id");
            illustration.Name = illustration.Name ?? entity.GetAttributeValue("o:spid") ?? entity.GetAttributeValue("id");
            var alternativeText = entity.GetAttributeValue("alt");
            if (!string.IsNullOrEmpty(alternativeText))
            {
                // alt becomes the description and o:title the title. Both record the same entity
                // position, so the writer puts either translation back on this element.
                illustration.AlternativeText.Description = _docxTextConversionService.ConvertForward(alternativeText);
                illustration.AlternativeText.EntityPosition = entity.Position;
            }

            var title = entity.GetAttributeValue("o:title");
            if (!string.IsNullOrEmpty(title))
            {
                illustration.AlternativeText.Title = _docxTextConversionService.ConvertForward(title);
                illustration.AlternativeText.EntityPosition = entity.Position;
            }

            var href = entity.GetAttributeValue("href");
            // The hyperlink's title attribute is read as its tooltip only when href is present.
            if (!string.IsNullOrEmpty(href))
            {
                illustration.Hyperlink.Href = href;
                illustration.Hyperlink.Title = _docxTextConversionService.ConvertForward(entity.GetAttributeValue("title"));
                illustration.Hyperlink.EntityPosition = entity.Position;
            }
        }
    }
}
