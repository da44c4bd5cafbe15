/*
 * Closes a conditional-text region when an Unconditional marker is reached. It finds the last
 * "<cns" placeholder in the current markup container and replaces it with a tag pair that wraps
 * everything after it. Open formatting containers are closed first, and the last inline formatting
 * is reapplied afterwards, so formatting continues past the pair. When SkipConditionalMarkers is
 * set, only the marker's location is recorded and no markup changes.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Conditional
{
    internal class ProcessUnconditionalRoute : FilterRoute<Unconditional>
    {
        private readonly FormattingParserService _formattingParserService;
        private readonly FilterProcessingContext _filterProcessingContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly MifPara.ParaFormattingContext _paraFormattingContext;
        private readonly ConditionalProcessingContext _conditionalProcessingContext;
        private readonly ConditionalFormattingService _conditionalFormattingService;

        public ProcessUnconditionalRoute(FormattingParserService formattingParserService,
            FilterProcessingContext filterProcessingContext, GarletorFrameworkService garletorFrameworkService,
            MifPara.ParaFormattingContext paraFormattingContext, ConditionalProcessingContext conditionalProcessingContext,
            ConditionalFormattingService conditionalFormattingService)
        {
            _formattingParserService = formattingParserService;
            _filterProcessingContext = filterProcessingContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paraFormattingContext = paraFormattingContext;
            _conditionalProcessingContext = conditionalProcessingContext;
            _conditionalFormattingService = conditionalFormattingService;
        }

        protected override bool CanHandle(Unconditional message)
        {
            // Accepts every Unconditional, so what happens is decided entirely in Handle.
            return true;
        }

        protected override void Handle(Unconditional message)
        {
            if (_conditionalProcessingContext.SkipConditionalMarkers)
            {
                // Only the first skipped marker's location is kept; later ones leave the existing
                // entry unchanged.
                if (!_conditionalProcessingContext.ConditionalMetadata.ContainsKey("UnconditionalToCopyLocation"))
                {
                    _conditionalProcessingContext.ConditionalMetadata.Add("UnconditionalToCopyLocation", message.Location.ToString());
                }

                return;
            }


            // Done before the conversion so the items moved into the tag pair are complete and no
            // formatting container stays open across the pair.
            _formattingParserService.CloseAllOpenFormattingContainers();

            ConvertConditionalToTagPair(message);

            // Reopens the inline formatting last applied to the paragraph, so text after the pair
            // keeps it.
            _formattingParserService.HandleFontFromParaLine(_paraFormattingContext.LastAppliedInlineFormatting);
        }

        private void ConvertConditionalToTagPair(Unconditional unconditional)
        {
            var currentContainer = _filterProcessingContext.CurrentMarkupContainer;

            // Only the last "<cns" start placeholder is used, so it pairs with the closest
            // preceding start.
            var index = _filterProcessingContext.GetLastMarkupStartPlaceholderPosition("<cns");

            // With no start placeholder there is nothing to wrap, and the container is left
            // unchanged.
            if (index == -1) return;

            var tagPair = CreateTagPair(currentContainer[index] as IPlaceholderTag, unconditional);

            // Moves every item after the placeholder into the tag pair, starting at its first
            // position. For example, with 5 items and the placeholder at index 2, items 3 and 4
            // move (5 - 2 - 1 = 2).
            currentContainer.MoveItemsTo(tagPair, 0, index + 1, currentContainer.Count - index - 1);

            // Removed only after the move; at that point the placeholder is the last item, so its
            // index is still valid.
            currentContainer.RemoveAt(index);

            IgnoreColorsOnInnerFormattingTagsIfNeeded(tagPair, unconditional);

            // Appended at the end, which is where the placeholder stood once the items after it
            // had moved.
            currentContainer.Add(tagPair);
        }

        /// <summary>
        /// Walks the tag pair recursively. When the Unconditional has a text or background color,
        /// every nested formatting container is flagged to ignore that color for its formatting
        /// group. Containers nested at any depth are searched as well.
        /// </summary>
        private void IgnoreColorsOnInnerFormattingTagsIfNeeded(IAbstractMarkupDataContainer container, Unconditional unconditional)
        {
            foreach (var markupData in container)
            {
                if (markupData is ContainerWithFormatting containerWithFormatting)
                {
                    if (unconditional.TextColor.HasValue)
                    {
                        containerWithFormatting.IgnoreTextColorForFormattingGroup = true;
                    }

                    if (unconditional.BackgroundColor.HasValue)
                    {
                        containerWithFormatting.IgnoreBackgroundColorForFormattingGroup = true;
                    }
                }

                if (markupData is IAbstractMarkupDataContainer innerMarkupContainer)
                {
                    IgnoreColorsOnInnerFormattingTagsIfNeeded(innerMarkupContainer, unconditional);
                }
            }
        }

        private ITagPair CreateTagPair(IPlaceholderTag placeholderTag, Unconditional unconditional)
        {
            // The start tag takes the placeholder's tag content, display text, segmentation hint
            // and all its metadata, so only the tag's type changes.
            var startTag = _garletorFrameworkService.CreateStartTagProperties(placeholderTag.Properties.TagContent);
            startTag.DisplayText = placeholderTag.Properties.DisplayText;
            startTag.SegmentationHint = placeholderTag.Properties.SegmentationHint;

            foreach (var kvp in placeholderTag.Properties.MetaData)
            {
                startTag.SetMetaData(kvp.Key, kvp.Value);
            }

            // The formatting for the pair comes from the Unconditional's own properties through
            // ConditionalFormattingService.
            IFormattingGroup formattingGroup = _conditionalFormattingService.CreateFormatting(unconditional);

            startTag.Formatting = formattingGroup;

            var endTag = _garletorFrameworkService.CreateEndTagProperties("</cns>");
            endTag.DisplayText = placeholderTag.Properties.DisplayText;

            // Only the end tag is marked when the parser itself added the Unconditional; the start
            // tag carries just the placeholder's own metadata.
            if (unconditional.IsAddedByTheParser)
            {
                endTag.SetMetaData(FilterConstants.Conditional.IsAddedByTheParserMetaKey, bool.TrueString);
            }

            return _garletorFrameworkService.CreateTagPair(startTag, endTag);
        }
    }
}
