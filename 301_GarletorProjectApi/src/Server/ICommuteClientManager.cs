using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// Picks the commute client for a server URI; the create and unqualify methods throw
    /// ArgumentException when no factory supports the URI, and the operations list needs no URI at
    /// all.
    /// </summary>
    public interface ICommuteClientManager
    {
        /// <summary>
        /// Identifies the commute client that supports the supplied server URI, and
        /// returns a client instance that is configured for the purposes of the supplied URI.
        /// Throws an ArgumentException if no matching commute client is found.
        /// </summary>
        ICommuteClient CreateCommuteClient(Uri serverUri);

        /// <summary>
        /// Returns an unqualified form of the supplied URI that is compatible with the commute client
        /// factory that supports the supplied URI. Throws an ArgumentException if no matching commute
        /// client is found.
        /// </summary>
        Uri GetUnqualifiedServerUri(Uri serverUri);

        /// <summary>
        /// Returns the collection of project operations hosted on the server and supported for the
        /// server type represented by the supplied URI - the supplied URI does not represent a
        /// specific server, but only the protocol type of server the caller wants to work with,
        /// covering both what kind of project operations will be returned as well as how they will
        /// be implemented. This method should only be used in cases where there is no known server
        /// instance available that the user wants to interface with, since the project operations
        /// returned in the absence of such a server instance will only be suitable for assembling
        /// server-side projects based on assets available in a local database - actually connecting
        /// to a Project Server requires a live instance of the server.
        /// </summary>
        /// <param name="projectPathUtil">Utility object supplied to commands for performing download, upload, and archiving tasks</param>
        List<IProjectOperation> GetServerProjectOperations(IProjectPathUtil projectPathUtil);
    }
}
