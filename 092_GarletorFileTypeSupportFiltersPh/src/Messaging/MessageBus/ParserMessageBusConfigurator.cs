/*
 * Wires the parser's consumers into a message bus. Configure resolves the text layer, layer group
 * and section divider consumers from the Autofac container and registers each one under the
 * message type of its Consumer<T>. The order here sets the call order among consumers of the same
 * message type.
 */
using Autofac;
using Aspose.PSD.FileFormats.Psd.Layers;
using Aspose.PSD.FileFormats.Psd.Layers.Text;
using Garletor.FileTypeSupport.Filters.Photoshop.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Messaging.MessageBus
{
    internal class ParserMessageBusConfigurator
    {
        private readonly IComponentContext _componentContext;

        public ParserMessageBusConfigurator(IComponentContext componentContext) => _componentContext = componentContext;

        public void Configure(IMessageBus messageBus)
        {
            messageBus.RegisterConsumer(_componentContext.Resolve<TextLayerConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<LayerGroupConsumer>());
            messageBus.RegisterConsumer(_componentContext.Resolve<SectionDividerLayerConsumer>());
        }
    }
}
