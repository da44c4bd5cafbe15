/*
 * Decides, while runs of a Word document are parsed, whether a run's formatting tag pair holds
 * text to keep out of translation, and hands such tag pairs to the service that treats them.
 * CreateColectorTagPairIfIsNecesary works on a start tag and asks the placeholder service to add a
 * tag pair into the container, giving a reason of non-translatable style or hidden text. The two
 * Convert methods work on the parser context's current container when it is a tag pair. They mark
 * diagram runs in its metadata, then pass it to the NTS service, the hidden text service or the
 * tag pair conversion service. Every decision reads the parser, illustration and style contexts
 * when it runs, so results depend on which paragraph, illustration and container are current.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Styles;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class TextRunService
    {
        #region fields

        /// <summary>
        /// These three contexts are read at each call rather than copied, so the current paragraph
        /// style, illustration and container decide every check.
        /// </summary>
        private readonly DocxParserContext _docxParserContext;
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly StyleContext _styleContext;

        private readonly ContentFormattingPlaceholderService _contentFormattingPlaceholderService;

        private readonly ConvertTagPairTextToPlaceholderService _convertTagPairTextToPlaceholderService;
        private readonly TextStyleProvider _styleProvider;
        private readonly NtsTextService _treatNtsTextService;
        private readonly HiddenTextService _treatHiddenTextService;

        #endregion

        #region constructors

        public TextRunService(DocxParserContext docxParserContext, IllustrationParserContext illustrationParserContext, StyleContext styleContext,
            ContentFormattingPlaceholderService contentFormattingPlaceholderService, ConvertTagPairTextToPlaceholderService convertTagPairTextToPlaceholderService,
            TextStyleProvider styleProvider, NtsTextService treatNtsTextService, HiddenTextService treatHiddenTextService)
        {
            _docxParserContext = docxParserContext;
            _illustrationParserContext = illustrationParserContext;
            _styleContext = styleContext;

            _contentFormattingPlaceholderService = contentFormattingPlaceholderService;

            _convertTagPairTextToPlaceholderService = convertTagPairTextToPlaceholderService;
            _styleProvider = styleProvider;
            _treatNtsTextService = treatNtsTextService;
            _treatHiddenTextService = treatHiddenTextService;

        }

        #endregion

        /// <summary>
        /// The NTS check runs before the hidden check, so an entity that meets both gets only the
        /// non-translatable style reason. Both checks need a start tag, so other entities always
        /// return false.
        /// </summary>
        public virtual bool CreateColectorTagPairIfIsNecesary(Entity entity)
        {
            if (CanCreateAndAddIntoContainerCfTagPairWithNts(entity))
            {
                _contentFormattingPlaceholderService.AddNewCfTagWithIntoContainer(entity, WordFormattingConstants.ReasonToSkipText.NonTranslatableStyle);

                return true;
            }

            if (CanCreateAndAddIntoContainerCfTagPairWithHidden(entity))
            {
                _contentFormattingPlaceholderService.AddNewCfTagWithIntoContainer(entity, WordFormattingConstants.ReasonToSkipText.HiddenText);

                return true;
            }

            return false;
        }

        private bool CanCreateAndAddIntoContainerCfTagPairWithHidden(Entity entity)
        {
            // Hidden status here comes only from the current illustration; the paragraph style is
            // not consulted.
            return entity.IsStartTag() && _illustrationParserContext.CurrentIllustration != null && _illustrationParserContext.CurrentIllustration.IsHidden;
        }

        private bool CanCreateAndAddIntoContainerCfTagPairWithNts(Entity entity)
        {
            // The paragraph style name is looked up before the start-tag test, so this lookup runs
            // for every entity passed in.
            string styleName = _styleContext.GetStyleName(_docxParserContext.ParagraphStyleId);

            return entity.IsStartTag() && (IsInsideIllustrationWithNts() || _docxParserContext.StyleIsNonTranslatable(styleName));
        }

        private bool IsInsideIllustrationWithNts()
        {
            return _illustrationParserContext.CurrentIllustration != null && _illustrationParserContext.CurrentIllustration.HasNonTranslatableStyle;
        }

        #region NonTranslatable

        public virtual void ConvertTagPairToPlaceholderIfTextRunStyleIsNonTranslatable(bool isDiagramRun)
        {
            // A container that is not a tag pair, or is null, leaves the method without any
            // change.
            var currentContainer = _docxParserContext.CurrentContainer as TagPair;
            if(currentContainer == null)
            {
                return;
            }

            if (isDiagramRun)
            {
                // The stored value is the string "True" from bool.ToString.
                currentContainer.StartTagProperties.SetMetaData("DiagramRun", true.ToString());
            }

            string styleName = _styleProvider.GetStyleNameFromTagPair(currentContainer);

            // A run with no style name, or an empty tag pair even with a style, skips the
            // style-based conversion and relies on the tag pair's own nts property or its style
            // lookup instead.
            if (string.IsNullOrEmpty(styleName) || currentContainer.Count == 0)
            {
                if (TagPairHasNtsProperty(currentContainer))
                {
                    _treatNtsTextService.TreatText(currentContainer);
                }
            }
            else
            {
                ProcessCfTagPair(styleName, currentContainer);
            }
        }

        private void ProcessCfTagPair(string tagPairStyleName, TagPair cfTagPair)
        {
            // Inline non-translatable styles are checked first; only when that fails is the
            // structure check tried, and the last argument to ConvertTagPair is then true.
            if (StyleIsInlineNonTranslatable(tagPairStyleName))
            {
                _convertTagPairTextToPlaceholderService.ConvertTagPair(cfTagPair, WordFormattingConstants.ReasonToSkipText.NonTranslatableStyle, false);
            }
            else if (StyleIsStructureNonTranslatable(tagPairStyleName, cfTagPair))
            {
                _convertTagPairTextToPlaceholderService.ConvertTagPair(cfTagPair, WordFormattingConstants.ReasonToSkipText.NonTranslatableStyle, true);
            }
        }

        private bool StyleIsInlineNonTranslatable(string tagPairStyleName)
        {
            return _docxParserContext.StyleIsNonTranslatable(tagPairStyleName, TagProperty.Inline);
        }

        private bool StyleIsStructureNonTranslatable(string tagPairStyleName, TagPair cfTagPair)
        {
            // Besides the configured structure style, a start tag whose raw content contains the
            // exact text "nts=True" also counts; Contains compares ordinally, so "nts=true" does
            // not match.
            return _docxParserContext.StyleIsNonTranslatable(tagPairStyleName, TagProperty.Structure) ||
                       cfTagPair.StartTagProperties.TagContent.Contains(string.Format("nts={0}", true.ToString()));
        }

        #endregion

        #region Hidden Text

        public virtual void ConvertTagPairToPlaceholderIfHiddenTextIsNotExtracted(bool isDiagramRun)
        {
            // When hidden text is extracted for translation the run is left untouched, and no
            // DiagramRun metadata is set either.
            if (_docxParserContext.CommonSettings.ExtractHiddenTextForTranslation)
            {
                return;
            }

            var currentContainer = _docxParserContext.CurrentContainer as TagPair;
            if (currentContainer == null)
            {
                return;
            }

            if (isDiagramRun)
            {
                currentContainer.StartTagProperties.SetMetaData("DiagramRun", true.ToString());
            }

            if (TagPairOrParentHasHiddenProperty(currentContainer))
            {
                _treatHiddenTextService.TreatText(currentContainer);
            }
        }

        private bool TagPairOrParentHasHiddenProperty(ITagPair cfTagPair)
        {
            if (TagPairHasHiddenProperty(cfTagPair)) return true;

            // The walk moves up while each parent is a tag pair and stops at the first parent that
            // is not. A hidden ancestor above such a parent is therefore not found.
            for (var parentTagPair = cfTagPair.Parent as ITagPair; parentTagPair != null; parentTagPair = parentTagPair.Parent as ITagPair)
            {
                if (TagPairHasHiddenProperty(parentTagPair)) return true;
            }

            return false;
        }

        #endregion

        private bool TagPairHasNtsProperty(ITagPair cfTagPair)
        {
            string nts = cfTagPair.StartTagProperties.GetMetaData("nts");
            // Explicit metadata wins over the style: a value of "True" means NTS, and any other
            // value, such as "False", means not NTS even if the style says otherwise. Only a
            // missing value falls back to the style provider.
            return nts != null ? nts == true.ToString() : _styleProvider.TagPairHasNtsPropertyInStyle(cfTagPair);
        }

        private bool TagPairHasHiddenProperty(ITagPair cfTagPair)
        {
            string hidden = cfTagPair.StartTagProperties.GetMetaData("hidden");
            // Follows the same rule as the nts check: present metadata decides alone, and only a
            // missing "hidden" entry defers to the style.
            return hidden != null ? hidden == true.ToString() : _styleProvider.TagPairHasHiddenPropertyInStyle(cfTagPair);
        }
    }
}
