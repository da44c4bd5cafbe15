/*
 * Flushes paragraph units queued on the numbering context for numbering content when a w:pPr
 * closes. Each queued unit is output directly through ParagraphUnitOutputService. Before that, if
 * the current run is non-translatable, its content is wrapped in a new tag pair and given to
 * NtsTextService. Otherwise, if the run or the item is hidden, the content is wrapped and given to
 * HiddenTextService. The queue is emptied afterwards so no unit is output twice.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Native;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class ParagraphPropertiesEndRoute : IRoute<Entity>
    {
        private readonly NumberingParserContext _numberingContext;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly TextVisibilityService _textVisibilityService;
        private readonly HiddenTextService _hiddenTextService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly NtsTextService _ntsTextService;

        public ParagraphPropertiesEndRoute(NumberingParserContext numberingContext,
            TextVisibilityService textVisibilityService,
            ParagraphUnitOutputService paragraphUnitOutputService,
            HiddenTextService hiddenTextService,
            GarletorFrameworkService garletorFrameworkService,
            NtsTextService ntsTextService)
        {
            _numberingContext = numberingContext;
            _textVisibilityService = textVisibilityService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _hiddenTextService = hiddenTextService;
            _garletorFrameworkService = garletorFrameworkService;
            _ntsTextService = ntsTextService;
        }

        #region IRoute impl.
        public bool CanHandle(Entity entity)
        {
            // Any w:pPr entity that is not a start tag matches, so the queue is flushed when
            // paragraph properties close.
            return entity.Name == "w:pPr" && !entity.IsStartTag();
        }

        public void Handle(Entity entity)
        {
            // Returns before any visibility checks when nothing is queued.
            if (!_numberingContext.ParagraphUnitsForNumberingContent.Any())
            {
                return;
            }

            OutputCustomNumberingParagraph();
        }
        #endregion

        private void OutputCustomNumberingParagraph()
        {
            foreach (var item in _numberingContext.ParagraphUnitsForNumberingContent)
            {
                // Non-translatable is checked first, so a unit that is both non-translatable and
                // hidden goes only to NtsTextService. Units that are neither are output without a
                // wrapping tag pair.
                if (_textVisibilityService.IsCurrentRunNonTranslatable())
                {
                    var tag = PrepareParagraphForProcessing(item.ParagraphUnit);
                    _ntsTextService.TreatText(tag);
                }
                else if (_textVisibilityService.IsCurrentRunHidden() || item.IsHidden)
                {
                    var tag = PrepareParagraphForProcessing(item.ParagraphUnit);
                    _hiddenTextService.TreatText(tag);
                }

                _paragraphUnitOutputService.DirectOutput(item.ParagraphUnit);
            }

            _numberingContext.ParagraphUnitsForNumberingContent.Clear();
        }

        /// <summary>
        /// Builds a tag pair with blank start and end properties and moves the unit's source items
        /// into it. It then adds the pair back to the source, so for example a source of [A, B]
        /// becomes [pair{A, B}]. The pair is returned for the text service to treat.
        /// </summary>
        private ITagPair PrepareParagraphForProcessing(IParagraphUnit unit)
        {
            var tagPair = _garletorFrameworkService.CreateTagPair(new StartTagProperties(), new EndTagProperties());
            unit.Source.MoveAllItemsTo(tagPair);
            unit.Source.Add(tagPair);
            return tagPair;
        }
    }
}
