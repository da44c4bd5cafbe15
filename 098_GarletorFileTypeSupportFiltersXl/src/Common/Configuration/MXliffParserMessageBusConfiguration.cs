using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Common.Configuration
{
    /// <summary>
    ///     Configures MXliff parser message bus consumers
    /// </summary>
    internal class MXliffParserMessageBusConfiguration : IMessageBusConfiguration
    {
        private readonly Container _container;

        public MXliffParserMessageBusConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Wraps registration so that each consumer is bound to the node-parsed message type.
        /// </summary>
        private void RegisterXmlNodeParsedConsumer(IMessageBus bus, Action<XmlNodeParsed> action)
        {
            bus.RegisterConsumer(action);
        }
    }
}
