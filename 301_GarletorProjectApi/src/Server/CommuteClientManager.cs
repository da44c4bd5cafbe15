/*
 * Wraps one commute client factory and passes URI checks, client creation and server operation
 * lookup on to it; client creation and unqualifying both ask the factory first whether it supports
 * the URI, and throw an ArgumentException naming serverUri if it does not.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Server
{
    public class CommuteClientManager : ICommuteClientManager
    {
        private readonly IProjectServerCommuteClientFactory _factory;

        public CommuteClientManager(IProjectServerCommuteClientFactory factory)
        {
            _factory = factory;
        }

        public virtual ICommuteClient CreateCommuteClient(Uri serverUri)
        {
            if (_factory.SupportsServerUri(serverUri))
            {
                // The call goes through ICommuteClientFactory, so the omitted forceRestClient
                // argument takes that interface's default of false.
                return ((ICommuteClientFactory)_factory).CreateCommuteClient(serverUri);
            }

            throw new ArgumentException(string.Format("No commute client found for URI: {0}", serverUri), "serverUri");
        }

        public Uri GetUnqualifiedServerUri(Uri serverUri)
        {
            if (_factory.SupportsServerUri(serverUri))
            {
                return _factory.GetUnqualifiedServerUri(serverUri);
            }

            throw new ArgumentException(string.Format("No commute client found for URI: {0}", serverUri), "serverUri");
        }

        public List<IProjectOperation> GetServerProjectOperations(IProjectPathUtil projectPathUtil)
        {
            // This method does no URI support check and returns the factory's list as is.
            return _factory.GetServerProjectOperations(projectPathUtil);
        }
    }
}
