/*
 * Runs at the start and end of each paragraph, before the paragraph unit is output. The start
 * tells the comment context that a paragraph has opened. The end closes it there, then goes over
 * the tag pairs in the current container. If the paragraph's style is non-translatable, every tag
 * pair goes to the NTS text service. Otherwise, when hidden text is not to be extracted, only tag
 * pairs marked hidden go to the hidden text service.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    /// <summary>
    /// What is done at a paragraph's start and end before the paragraph unit is output: comments
    /// learn which paragraphs are open, and at the end a paragraph in a non-translatable paragraph
    /// style has the text of its runs turned into placeholders, while the text of hidden runs is
    /// kept out of translation unless the settings extract it.
    /// </summary>
    internal class PreOutputParagraphConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly CommentParserContext _commentParserContext;
        private readonly StyleContext _styleContext;
        private readonly HiddenTextService _hiddenTextService;
        private readonly NtsTextService _ntsTextService;
        private readonly StructureParagraphUnitService _structureParagraphUnitService;
        private readonly IllustrationParagraphsOrderingContext _illustrationParagraphsOrderingContext;

        public PreOutputParagraphConsumer(DocxParserContext docxParserContext, CommentParserContext commentParserContext, StyleContext styleContext,
            HiddenTextService hiddenTextService, NtsTextService ntsTextService, StructureParagraphUnitService structureParagraphUnitService,
            IllustrationParagraphsOrderingContext illustrationParagraphsOrderingContext)
        {
            _docxParserContext = docxParserContext;
            _commentParserContext = commentParserContext;
            _styleContext = styleContext;
            _hiddenTextService = hiddenTextService;
            _ntsTextService = ntsTextService;
            _structureParagraphUnitService = structureParagraphUnitService;
            _illustrationParagraphsOrderingContext = illustrationParagraphsOrderingContext;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _commentParserContext.OpenParagraph();
                return;
            }

            // An entity that is neither a start nor an end tag does nothing, so the open and close
            // calls on the comment context stay paired.
            if (!entity.IsEndTag())
            {
                return;
            }

            _commentParserContext.CloseParagraph();
            // The comment context is closed first, so it already treats the paragraph as closed
            // while its runs are handled.
            TreatRunsOfParagraph();
        }

        private void TreatRunsOfParagraph()
        {
            // ParagraphStyleId is set by ParagraphStyleConsumer when the paragraph's style is
            // read. The non-translatable check works on the style's name, so the id is looked up
            // first.
            var paragraphStyleName = _styleContext.GetStyleName(_docxParserContext.ParagraphStyleId);
            var paragraphIsNonTranslatable = _docxParserContext.StyleIsNonTranslatable(paragraphStyleName, TagProperty.Structure);
            // Hidden text is handled here only when the settings do not extract it for
            // translation.
            var treatHiddenText = !_docxParserContext.CommonSettings.ExtractHiddenTextForTranslation;

            foreach (var tagPair in ParagraphTagPairs())
            {
                // A non-translatable style takes priority: its tag pairs go to the NTS service
                // whether hidden or not, and the hidden check is skipped.
                if (paragraphIsNonTranslatable)
                {
                    _ntsTextService.TreatText(tagPair);
                }
                else if (treatHiddenText && tagPair.StartTagProperties.GetMetaData("hidden") == bool.TrueString)
                {
                    // The hidden flag must equal bool.TrueString ("True"), the form bool.ToString
                    // writes, for a tag pair to count as hidden.
                    _hiddenTextService.TreatText(tagPair);
                }
            }
        }

        private System.Collections.Generic.List<ITagPair> ParagraphTagPairs()
        {
            // Only the tag pairs the current container itself yields are taken. With no current
            // container, the list is empty and nothing is handled.
            var paragraph = _docxParserContext.CurrentContainer;
            return paragraph == null ? new System.Collections.Generic.List<ITagPair>() : paragraph.OfType<ITagPair>().ToList();
        }
    }
}
