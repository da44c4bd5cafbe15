using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap.MessageBus
{
	/// <summary>
	/// Message bus configurator for the xliff2 writer components
	/// </summary>
	internal interface IWriterMessageBusConfigurator
	{
		/// <summary>
		/// Registers the writer consumers on the bus before any message is published.
		/// </summary>
		void Configure(IMessageBus messageBus);
	}
}
