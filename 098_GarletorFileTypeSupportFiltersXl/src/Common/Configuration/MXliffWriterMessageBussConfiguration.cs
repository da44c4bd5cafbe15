using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Common.Configuration
{
    /// <summary>
    /// Connects XmlNodeParsed messages to handlers for the writing side; the constructor only keeps
    /// the container.
    /// </summary>
    class MXliffWriterMessageBussConfiguration : IMessageBusConfiguration
    {
        private readonly Container _container;

        public MXliffWriterMessageBussConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Registers the action with the bus as a consumer of XmlNodeParsed messages.
        /// </summary>
        private void RegisterXmlNodeParsedConsumer(IMessageBus bus, Action<XmlNodeParsed> action)
        {
            bus.RegisterConsumer(action);
        }
    }
}
