using System;

namespace Garletor.Commute.Client
{
    /// <summary>
    /// Manages the creation of <see cref="ICommuteClient"/>s
    /// </summary>
    public interface ICommuteClientManager
    {
        /// <summary>
        /// Create an <see cref="ICommuteClient"/> for a commute web service
        /// </summary>
        /// <param name="serverUri">The URI of the web service server</param>
        /// <returns>A commute client</returns>
        ICommuteClient CreateCommuteClient(Uri serverUri);
    }
}
