/*
 * Declares remote session calls: release the session, with or without a cancellation token, and
 * set the working account by id.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.RemoteUser
{
    public interface IRemoteUserClient
    {
        Task ReleaseSessionAsync();

        Task ReleaseSessionAsync(CancellationToken cancellationToken);

        Task SetWorkingAccountAsync(string accountId);
    }
}
