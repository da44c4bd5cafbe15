/*
 * Holds the container it is constructed with. Its private helper subscribes a handler for parsed
 * XML nodes to a message bus through `RegisterConsumer`.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common.Configuration
{
	internal class MemoQWriterMessageBusConfiguration : IMessageBusConfiguration
	{
		private readonly Container _container;

		public MemoQWriterMessageBusConfiguration(
			Container container)
		{
			_container = container;
		}

		/// <summary>
		/// Forwards the action unchanged to the bus, so the action receives each `XmlNodeParsed`
		/// message.
		/// </summary>
		private void RegisterXmlNodeParsedConsumer(IMessageBus bus, Action<XmlNodeParsed> action)
		{
			bus.RegisterConsumer(action);
		}
	}
}
