using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// The commute client factory of project servers.
    /// </summary>
    public interface IProjectServerCommuteClientFactory : ICommuteClientFactory
    {
        /// <summary>
        /// Creates a client for the server, choosing the protocol the server speaks.
        /// </summary>
        ICommuteClient CreateCommuteClient(Uri serverUri);

        /// <summary>
        /// The operations of published projects, which run through the factory's clients.
        /// </summary>
        List<IProjectOperation> GetServerProjectOperations(IProjectPathUtil projectPathUtil);
    }
}
