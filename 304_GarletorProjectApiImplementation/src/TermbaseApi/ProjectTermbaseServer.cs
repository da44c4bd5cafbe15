/*
 * Holds the connection URI of a project's termbase server. The URI cannot be changed after
 * construction. Copy creates a new holder around the same Uri object.
 */
using System;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi.Implementation.TermbaseApi
{
    /// <summary>
    /// The server a project's termbases come from.
    /// </summary>
    public class ProjectTermbaseServer : IProjectTermbaseServer
    {
        public ProjectTermbaseServer(Uri serverConnectionUri)
        {
            ServerConnectionUri = serverConnectionUri;
        }

        public Uri ServerConnectionUri { get; private set; }

        public IProjectTermbaseServer Copy()
        {
            return new ProjectTermbaseServer(ServerConnectionUri);
        }
    }
}
