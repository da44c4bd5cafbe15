using System;

namespace Garletor.Commute.Client
{
    /// <summary>
    /// A factory that creates commute clients
    /// </summary>
    public interface ICommuteClientFactory
    {
        /// <summary>
        /// Determines if a commute client exists for a URI
        /// </summary>
        /// <param name="serverUri">The URI of the server</param>
        /// <returns>True if a commute client exists for the URI</returns>
        bool SupportsServerUri(Uri serverUri);

        /// <summary>
        /// Return the standard URI by removing any relative bits of the URI for clients where we support relative services. For example
        /// the URI may be http://server:port/services/task/leveraging/12345, this will translate it to http://server:port/services
        /// </summary>
        /// <param name="serverUri">The Uri to get rid of the rubbish from</param>
        /// <returns>A standard server uri</returns>
        Uri GetUnqualifiedServerUri(Uri serverUri);

        /// <summary>
        /// Create an <see cref="ICommuteClient"/> for a commute web service
        /// </summary>
        /// <param name="serverUri">The URI of the web service server</param>
        /// <returns>A commute client</returns>
        ICommuteClient CreateCommuteClient(Uri serverUri);
    }
}
