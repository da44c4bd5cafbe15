/*
 * Declares a publish/subscribe contract: publishers send messages, a bus adds typed handler
 * registration, and a configuration object registers consumers on a bus.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    public interface IMessagePublisher
    {
        void Publish(IMessage message);
    }

    public interface IMessageBus : IMessagePublisher
    {
        void RegisterConsumer<T>(Action<T> handler) where T : IMessage;
    }

    internal interface IMessageBusConfiguration
    {
        void Configure(IMessageBus messageBus);
    }
}
