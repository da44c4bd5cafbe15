/*
 * Turns each text layer message into one paragraph unit and hands it to the bilingual content
 * handler. CanConsume filters on visibility and translatable text. Consume builds context info
 * from the shared ParserContext. It then walks the layer's text portions in order, wrapping each
 * one in a tag pair and merging it with the previous pair where the merger allows.
 */
using System;
using System.Globalization;
using Aspose.PSD.FileFormats.Psd.Layers;
using Garletor.FileTypeSupport.Filters.Photoshop.Constants;
using Garletor.FileTypeSupport.Filters.Photoshop.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Photoshop.Extensions;
using Garletor.FileTypeSupport.Filters.Photoshop.Messaging;
using Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.Photoshop.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Consumers.Parser
{
    /// <summary>
    /// Makes a paragraph unit of a text layer that shows (or of any text layer, where the settings say so): each text
    /// portion goes into a "cf" tag pair with its style, and neighbouring tag pairs share what their styles have in
    /// common. The unit names its layer by its index, so the writer puts the translation back into the same layer.
    /// </summary>
    internal class TextLayerConsumer : Consumer<ImageElementMessage<TextLayer>>
    {
        private readonly ParserContext _parserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly CfTagPairBuilder _cfTagPairBuilder;
        private readonly CfTagPairMerger _cfTagPairMerger;
        private readonly FontToFormattingGroupMapper _fontToFormattingGroupMapper;
        /// <summary>
        /// A factory: the handler is fetched only at the end of Consume, once per paragraph unit.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _output;

        public TextLayerConsumer(ParserContext parserContext, GarletorFrameworkService garletorFrameworkService,
            CfTagPairBuilder cfTagPairBuilder, CfTagPairMerger cfTagPairMerger,
            FontToFormattingGroupMapper fontToFormattingGroupMapper, Func<IBilingualContentHandler> output)
        {
            _parserContext = parserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _cfTagPairBuilder = cfTagPairBuilder;
            _cfTagPairMerger = cfTagPairMerger;
            _fontToFormattingGroupMapper = fontToFormattingGroupMapper;
            _output = output;
        }

        protected override bool CanConsume(ImageElementMessage<TextLayer> message)
        {
            var textLayer = message.ImageElement;
            // CurrentGroupVisibility comes from the shared ParserContext, so it must already hold
            // the enclosing group's state when this layer's message arrives.
            var shows = textLayer.IsVisible && _parserContext.CurrentGroupVisibility;
            // A hidden layer passes only when ExtractHiddenLayers is on. A null Text counts as
            // empty, so a layer without translatable content is skipped either way.
            return (shows || _parserContext.Settings.ExtractHiddenLayers) &&
                   (textLayer.Text ?? string.Empty).ContainsTranslatableContent();
        }

        protected override void Consume(ImageElementMessage<TextLayer> message)
        {
            var textLayer = message.ImageElement;
            var contextInfo = _garletorFrameworkService.CreateContextInfo("Photoshop Text Layer", textLayer.DisplayName, "TL");
            // Written with the invariant culture so the index string reads back the same on any
            // machine.
            contextInfo.SetMetaData(MetadataConstants.LayerIndexMetadataKey, _parserContext.CurrentLayerIndex.ToString(CultureInfo.InvariantCulture));
            contextInfo.DefaultFormatting = _fontToFormattingGroupMapper.MapToContainerFormattingGroup(textLayer.Font, textLayer.TextColor);
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);

            var fonts = textLayer.GetFonts();
            FormattingTagPair previous = null;
            var portions = textLayer.TextData.Items;
            for (var portionIndex = 0; portionIndex < portions.Length; portionIndex++)
            {
                var portion = portions[portionIndex];
                var fontIndex = portion.Style.FontIndex;
                // A font index outside the fonts array falls back to the first font; for example,
                // with 2 fonts an index of 5 or -1 uses fonts[0].
                var textPortionInfo = _cfTagPairBuilder.CreateTextPortionInfo(portion.Style, fonts[fontIndex >= 0 && fontIndex < fonts.Length ? fontIndex : 0]);
                var tagPair = _cfTagPairBuilder.CreateTagPairForTextStyle(textPortionInfo.Style, portionIndex);
                // Photoshop ends its lines with carriage returns.
                var text = (portion.Text ?? string.Empty).Replace(FormattingConstants.Cr, FormattingConstants.Lf);
                // An empty portion still gets its tag pair, only without a text node, so portions
                // and tag pairs stay one to one.
                if (text.Length > 0)
                {
                    tagPair.Add(_garletorFrameworkService.CreateText(text));
                }

                paragraphUnit.Source.Add(tagPair);
                var current = new FormattingTagPair(tagPair, textPortionInfo.Style, portion.Paragraph);
                // When the merger succeeds, the merged pair is added to the source and becomes the
                // previous pair for the next portion, so merging can chain across a run of
                // portions.
                if (previous != null && _cfTagPairMerger.TryMergeAdjacentTagPairs(previous, current, out var merged))
                {
                    paragraphUnit.Source.Add(merged.TagPair);
                    current = merged;
                }

                previous = current;
            }

            _output().ProcessParagraphUnit(paragraphUnit);
        }
    }
}
