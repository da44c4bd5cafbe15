/*
 * Pops the top group-visibility entry from the shared ParserContext when a section divider closes
 * a layer group, balancing the push made by LayerGroupConsumer.
 */
using System;
using Aspose.PSD.FileFormats.Psd.Layers;
using Garletor.FileTypeSupport.Filters.Photoshop.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Photoshop.Messaging;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Consumers.Parser
{
    internal class SectionDividerLayerConsumer: Consumer<ImageElementMessage<SectionDividerLayer>>
    {
        private readonly ParserContext _parserContext;

        public SectionDividerLayerConsumer(ParserContext parserContext)
        {
            _parserContext = parserContext;
        }

        protected override bool CanConsume(ImageElementMessage<SectionDividerLayer> message)
        {
            var layerGroup = message.ImageElement;
            return IsLayerGroupEnd(layerGroup);
        }

        private bool IsLayerGroupEnd(SectionDividerLayer layerGroup)
        {
            // Only dividers whose display name starts with "</Layer group>" count as group ends.
            // Any other divider is ignored and leaves the visibility stack unchanged.
            return layerGroup.DisplayName.StartsWith("</Layer group>", StringComparison.Ordinal);
        }

        protected override void Consume(ImageElementMessage<SectionDividerLayer> message)
        {
            // LeaveGroupVisibility does nothing on an empty stack, so an unmatched end marker does
            // not throw.
            _parserContext.LeaveGroupVisibility();
        }
    }
}
