/*
 * Reacts to layer-group messages that mark the close of a group, telling the shared parser context
 * to leave the visibility scope that the group opened; any other layer group is declined by
 * CanConsume.
 */
using Aspose.PSD.FileFormats.Psd.Layers;
using Garletor.FileTypeSupport.Filters.Photoshop.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Photoshop.Messaging;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Consumers.Parser
{
    internal class LayerGroupEndConsumer : Consumer<ImageElementMessage<LayerGroup>>
    {
        private readonly ParserContext _parserContext;

        public LayerGroupEndConsumer(ParserContext parserContext)
        {
            _parserContext = parserContext;
        }

        protected override bool CanConsume(ImageElementMessage<LayerGroup> message)
        {
            var imageElement = message.ImageElement;
            return IsLayerGroupEnd(imageElement);
        }

        private bool IsLayerGroupEnd(LayerGroup layerGroup)
        {
            // Only the prefix is compared, so a display name carrying extra text after the marker
            // still counts as a group end.
            return layerGroup.DisplayName.StartsWith("<End of layer group> (Service psd layer)");
        }

        protected override void Consume(ImageElementMessage<LayerGroup> message)
        {
            // Pairs with whatever entered the group's visibility scope earlier in the parse, so
            // this must run once per closing marker.
            _parserContext.LeaveGroupVisibility();
        }
    }
}
