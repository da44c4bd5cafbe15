using System;

namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// Partial extension to the <see cref="ProjectTermbaseServer" />
    /// class representing the remote server hosting a given termbase.
    /// </summary>
    public interface IProjectTermbaseServer : ICopyable<IProjectTermbaseServer>
    {
        /// <summary>
        /// Gets the URI of the server that hosts this term base
        /// </summary>
        Uri ServerConnectionUri { get; }
    }
}
