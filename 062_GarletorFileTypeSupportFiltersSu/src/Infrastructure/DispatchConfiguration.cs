/*
 * Hands a message to an ordered list of consumers, calling Consume only on those whose CanConsume
 * returns true. With StopAtFirstSuccessfulConsumption, the first Consume that returns true ends
 * the walk; a consumer returning false lets later ones try. Any other behaviour gives every
 * accepting consumer the message.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Infrastructure
{
	internal class DispatchConfiguration<T>
	{
		private readonly DispatchBehaviour _behaviour;
		private readonly List<IConsumer<T>> _consumers;

		public DispatchConfiguration(List<IConsumer<T>> consumers, DispatchBehaviour behaviour)
		{
			_consumers = consumers;
			_behaviour = behaviour;
		}

		public void Dispatch(T message)
		{
			foreach (var consumer in _consumers)
			{
				if (consumer.CanConsume(message))
				{
					var result = consumer.Consume(message);
					if (result && _behaviour == DispatchBehaviour.StopAtFirstSuccessfulConsumption)
					{
						break;
					}
				}
			}
		}
	}
}
