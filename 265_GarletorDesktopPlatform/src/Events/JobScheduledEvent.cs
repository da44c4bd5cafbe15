/*
 * Internal message that wraps one IJob given at construction, read-only afterwards.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Events
{
    class JobScheduledEvent
	{
		public IJob Job { get; }

		public JobScheduledEvent(IJob job)
		{
			Job = job;
		}
	}
}
