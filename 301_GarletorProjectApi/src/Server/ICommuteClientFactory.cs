using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// Factory for one kind of project server; callers should check SupportsServerUri before
    /// creating clients or asking for unqualified URIs.
    /// </summary>
    public interface ICommuteClientFactory
    {
        /// <summary>
        /// Returns whether the supplied URI supports Project API operations.
        /// </summary>
        /// <param name="serverUri">URI of Project API server</param>
        bool SupportsServerUri(Uri serverUri);

        /// <summary>
        /// Returns an equivalent unqualified form of the supplied URI that is guaranteed
        /// to be compatible with the Dashboard Service and Project Service APIs. If the
        /// supplied URI is already unqualified, the same URI is passed back through.
        /// </summary>
        Uri GetUnqualifiedServerUri(Uri serverUri);

        /// <summary>
        /// Creates an instance of a commute client to represent the semantics of the supplied URI.
        /// </summary>
        /// <param name="serverUri">URI of Project API server</param>
        ICommuteClient CreateCommuteClient(Uri serverUri, bool forceRestClient = false);

        /// <summary>
        /// Returns a list of server project operations supported by this commute client
        /// </summary>
        /// <param name="projectPathUtil">Utility object supplied to commands for performing download, upload, and archiving tasks</param>
        List<IProjectOperation> GetServerProjectOperations(IProjectPathUtil projectPathUtil);
    }
}
