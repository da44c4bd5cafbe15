/*
 * The same publish-operation job request, built on a job request type that also reports status and
 * results.
 */
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.Common.Server
{
    public interface IProjectPublishOperationJobRequest2 : IJobRequestWithStatusAndResults
    {
        IPublishProjectOperation ProjectPublishOperation { get; }
    }
}
