/*
 * A job request that carries the project publish operation it runs.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.Common.Server
{
    public interface IProjectPublishOperationJobRequest : IJobRequest
    {
        IPublishProjectOperation ProjectPublishOperation { get; }
    }
}
