/*
 * A job request that exposes its publish operation alongside the status and results it inherits.
 */
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Common.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
	public interface IProjectPublishOperationJobRequest2 : IJobRequestWithStatusAndResults
	{
		IPublishProjectOperation ProjectPublishOperation { get; }
	}
}
