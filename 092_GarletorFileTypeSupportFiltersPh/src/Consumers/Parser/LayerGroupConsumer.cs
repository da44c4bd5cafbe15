/*
 * Pushes each opening layer group's visibility onto the shared ParserContext, so later layers can
 * check whether an enclosing group is hidden. SectionDividerLayerConsumer pops the entry again at
 * the matching group end.
 */
using System;
using Aspose.PSD.FileFormats.Psd.Layers;
using Garletor.FileTypeSupport.Filters.Photoshop.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Photoshop.Messaging;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Consumers.Parser
{
    internal class LayerGroupConsumer : Consumer<ImageElementMessage<LayerGroup>>
    {
        private readonly ParserContext _parserContext;

        public LayerGroupConsumer(ParserContext parserContext)
        {
            _parserContext = parserContext;
        }

        protected override bool CanConsume(ImageElementMessage<LayerGroup> message)
        {
            var layerGroup = message.ImageElement;
            return IsLayerGroupStart(layerGroup);
        }

        private bool IsLayerGroupStart(LayerGroup layerGroup)
        {
            // A group whose display name starts with the closing marker "</Layer group>" is
            // skipped here, so only group starts push. The comparison is ordinal and
            // case-sensitive, with no culture rules.
            return !layerGroup.DisplayName.StartsWith("</Layer group>", StringComparison.Ordinal);
        }

        protected override void Consume(ImageElementMessage<LayerGroup> message)
        {
            var layerGroup = message.ImageElement;
            _parserContext.EnterGroupVisibility(layerGroup.IsVisible);
        }
    }
}
