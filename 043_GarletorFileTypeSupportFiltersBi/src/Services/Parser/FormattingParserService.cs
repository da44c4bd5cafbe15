/*
 * Maps MIF fonts and paragraph formats onto the bilingual model's formatting. Each inline font
 * change from a para line is first resolved against the last applied inline font and the paragraph
 * font. It is then merged into the stack of open ContainerWithFormatting objects in
 * FilterProcessingContext.OpenFormattingContainers, so attributes shared with an open container
 * reuse it instead of opening a duplicate. At the end of a paragraph, callers close all open
 * containers into BaseContainer and then convert them into tag pairs, folding chains of
 * single-child containers into one. The direction helpers fill in a Pgf's PgfDir from the text
 * line or the document when it is missing or inherited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser
{
    internal class FormattingParserService
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly MifObjectModelContext _mifObjectModelContext;
        private readonly MifObjectModelProcessingContext _mifObjectModelProcessingContext;
        private readonly FilterProcessingContext _processingContext;
        private readonly ParaFormattingContext _paraFormattingContext;
        private readonly FontMappingService _fontMappingService;
        private readonly ContainerService _containerService;

        public FormattingParserService(GarletorFrameworkService garletorFrameworkService, MifObjectModelContext mifObjectModelContext, MifObjectModelProcessingContext mifObjectModelProcessingContext, FilterProcessingContext mifParserContext, ParaFormattingContext paraFormattingContext, FontMappingService fontMappingService, ContainerService containerService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _mifObjectModelContext = mifObjectModelContext;
            _mifObjectModelProcessingContext = mifObjectModelProcessingContext;
            _processingContext = mifParserContext;
            _paraFormattingContext = paraFormattingContext;
            _fontMappingService = fontMappingService;
            _containerService = containerService;
        }

        public IFormattingGroup CreateFormattingGroupFor(Font font)
        {
            return _fontMappingService.GetFormattingGroupFor(font, _garletorFrameworkService, _mifObjectModelContext);
        }

        /// <summary>
        /// Changes the Pgf passed in and returns that same object. An explicit, non-inherited
        /// direction is kept; anything else is replaced by the document-level TextDirection.
        /// </summary>
        public Pgf GetParaFormattingWithDirection(Pgf pgf)
        {
            if (pgf.PgfDir is not null && !_mifObjectModelProcessingContext.IsDirectionInherited(pgf.PgfDir))
                return pgf;

            pgf.PgfDir = _mifObjectModelProcessingContext.TextDirection;
            return pgf;
        }

        public Pgf GetParaFormattingWithDirectionForTextline(TextLine textLine)
        {
            // Works on a clone, so the text line's own Pgf stays unchanged. Without a last-seen
            // Pgf, a new one starts with no direction. Precedence is paragraph direction, then
            // text-line direction, then document direction.
            Pgf pgf = textLine.LastSeenPgf?.Clone() ?? new Pgf();

            if (pgf.PgfDir is not null && !_mifObjectModelProcessingContext.IsDirectionInherited(pgf.PgfDir))
                return pgf;

            if (textLine.TlDirection is not null && !_mifObjectModelProcessingContext.IsDirectionInherited(textLine.TlDirection))
            {
                pgf.PgfDir = textLine.TlDirection;
                return pgf;
            }

            pgf.PgfDir = _mifObjectModelProcessingContext.TextDirection;
            return pgf;
        }

        public void HandleFontFromParaLine(Font currentFont)
        {
            // A null or empty font changes nothing, and LastAppliedInlineFormatting keeps its
            // previous value.
            if (currentFont is null || !currentFont.HasAnyAttributes())
                return;

            if (currentFont.FTag == string.Empty) // font tag None means terminating all applied changes
            {
                // Setting FTag to null routes the font through the paragraph-inheritance step
                // below. The symbol font name falls back to whatever the paragraph font gives.
                currentFont.FTag = null;

                Font paragraphFont = _paraFormattingContext.CurrentParagraphFormatting?.PgfFont;
                _paraFormattingContext.SymbolFontName = paragraphFont?.GetFontFamilyIfSymbolFont();
            }
            else
            {
                // When Ftag is not None, need to merge the font for current para line with the "last applied inline formatting".
                // It means eventual missing attributes in the font for current para line will inherit from the "last applied inline formatting"
                if (_paraFormattingContext.LastAppliedInlineFormatting is not null)
                    currentFont.ApplyMissingPropertiesOnly(_paraFormattingContext.LastAppliedInlineFormatting,
                        _mifObjectModelContext.FontCatalog);
            }

            // Font is inherited from paragraph's font
            if (currentFont.FTag is null)
            {
                // Drops attributes the paragraph font already supplies, so only real differences
                // can open formatting containers.
                currentFont = RemoveItemsAlreadyInheritedFromParagraph(currentFont);
            }
            if (currentFont.FFamily is not null)
            {
                // The symbol font name is updated only when the para line names a family.
                _paraFormattingContext.SymbolFontName = currentFont.GetFontFamilyIfSymbolFont();
            }
            HandleFontWithMerging(currentFont);
            // Stores the resolved font before symbol stripping and container diffs, so the next
            // para line inherits from the full font.
            _paraFormattingContext.LastAppliedInlineFormatting = currentFont;
        }

        /// <summary>
        /// Walks the open containers from index 0 and stops at the first one it has to change. For
        /// example, with {Bold} open and a new font {Bold, Italic}, nothing is only in the
        /// container, so the walk continues with {Italic}. With {Bold, Underline} open and the same
        /// new font, {Bold} is shared: the container is narrowed to {Underline}, closed and wrapped
        /// in a new {Bold} container. In both cases {Italic} then gets its own container.
        /// </summary>
        private void HandleFontWithMerging(Font currentFont)
        {
            Font fontToBeApplied = currentFont.Clone();
            int containerCount = _processingContext.OpenFormattingContainers.Count;
            // A symbol family and its FPlatformName are left out of the diff and out of any new
            // container; the symbol font is tracked through SymbolFontName instead.
            if (MifConstants.Symbols.Contains(fontToBeApplied.FFamily))
            {
                fontToBeApplied.FFamily = null;
                fontToBeApplied.OtherEntities.Remove("FPlatformName");
            }

            for (int idx = 0; idx < containerCount; idx++)
            {
                // Every branch after the continue ends the loop, so the list can change afterwards
                // without disturbing the index.
                ContainerWithFormatting currentContainer = _processingContext.OpenFormattingContainers[idx];
                Font.FontDiffResult diffResult = fontToBeApplied.Diff(currentContainer.Font);

                Font commonAttributes = diffResult.CommonAttributes;

                Font onlyInContainer = diffResult.InOther;

                // Container has the same formatting
                if (!onlyInContainer.HasAnyAttributes())
                {
                    fontToBeApplied = diffResult.InThis;
                    continue;
                }

                if (commonAttributes.HasAnyAttributes())
                {
                    bool succeeded = ExtractCommonContainer(idx, commonAttributes, onlyInContainer);

                    if (!succeeded)
                    {
                        break; // Failed to close current container above commonContainer, except when there are limitation of only one child per container. In these cases, we should juste to stop merging
                    }
                    // After a successful extraction, only the attributes not already covered by
                    // the common container are left to apply.
                    fontToBeApplied = diffResult.InThis;
                    break;
                }
                // The container shares nothing with the new font, so it is closed and the whole
                // remainder becomes a new container.
                _containerService.CloseFormattingContainerAndAddToParent(idx);
                fontToBeApplied = diffResult.InThis;
                break;
            }

            AddContainerForFontIfNeeded(fontToBeApplied);
        }

        /**
         * Extract common attributes in a container
         */

        private bool ExtractCommonContainer(int position, Font commonAttributes, Font onlyInContainer)
        {
            // The container at position has its font narrowed to onlyInContainer before the close
            // is attempted, and this holds even when false is returned. After a failure, the
            // caller's font still includes the common attributes, so the new container carries
            // them.
            ContainerWithFormatting commonContainer = _containerService.CreateContainerWithFormatting();

            commonContainer.Font = commonAttributes;

            _processingContext.OpenFormattingContainers[position].Font = onlyInContainer;
            IAbstractMarkupData oldContainer = _containerService.CloseFormattingContainersFromPosition(position);
            if (oldContainer is null)
                return false;

            commonContainer.Add(oldContainer);
            // Appended last, the common container becomes the innermost open container and holds
            // the closed one as its child.
            _processingContext.OpenFormattingContainers.Add(commonContainer);

            return true;
        }

        private void AddContainerForFontIfNeeded(Font font)
        {
            // When merging has left no attributes, no container is opened.
            if (font is null || !font.HasAnyAttributes())
                return;

            ContainerWithFormatting container = _containerService.CreateContainerWithFormatting();
            container.Font = font;
            _processingContext.OpenFormattingContainers.Add(container);
        }

        private Font RemoveItemsAlreadyInheritedFromParagraph(Font font)
        {
            // Without a paragraph font there is nothing to subtract, and the font is returned as
            // it is.
            if (_paraFormattingContext.CurrentParagraphFormatting?.PgfFont is null)
                return font;

            Font.FontDiffResult diff = font.Diff(_paraFormattingContext.CurrentParagraphFormatting.PgfFont);
            return diff.InThis;
        }

        public void CloseAllOpenFormattingContainers()
        {
            // Closing from position 0 closes the whole open stack at once; the combined result
            // goes into BaseContainer.
            if (_processingContext.OpenFormattingContainers.Any())
            {
                IAbstractMarkupData container = _containerService.CloseFormattingContainersFromPosition(0);
                if (container != null)
                    _processingContext.BaseContainer.Add(container);
            }
        }

        public void ConvertAllFormattingContainersToTagPairs()
        {
            ConvertAllFormattingContainersToTagPairsHelper(_processingContext.BaseContainer);
        }

        /// <summary>
        /// Formatting containers that each hold exactly one formatting container are folded from
        /// the top down. The child fills in its missing properties from the parent and takes the
        /// parent's slot. For example, {Bold} holding only {Italic} becomes one {Bold, Italic}
        /// container and so one tag pair. Only after folding is the result converted with
        /// ToTagPair.
        /// </summary>
        private void ConvertAllFormattingContainersToTagPairsHelper(IAbstractMarkupDataContainer container)
        {
            for (int i = 0; i < container.Count; i++)
            {
                if (container[i] is ContainerWithFormatting containerWithFormatting)
                {
                    while (containerWithFormatting.Count == 1 && containerWithFormatting[0] is ContainerWithFormatting childContainerWithFormatting)
                    {
                        childContainerWithFormatting.Font.ApplyMissingPropertiesOnly(containerWithFormatting.Font, _mifObjectModelContext.FontCatalog);
                        childContainerWithFormatting.RemoveFromParent();
                        containerWithFormatting = childContainerWithFormatting;
                        container[i] = childContainerWithFormatting;
                        childContainerWithFormatting.Parent = container;
                    }

                    IAbstractMarkupData markup = containerWithFormatting.ToTagPair();
                    container[i] = markup;
                    markup.Parent = container;
                }
                // The item is checked again after any replacement, so the new tag pair's content
                // is searched for nested formatting containers as well.
                if (container[i] is IAbstractMarkupDataContainer abstractMarkupGroup)
                {
                    ConvertAllFormattingContainersToTagPairsHelper(abstractMarkupGroup);
                }
            }
        }
    }
}
