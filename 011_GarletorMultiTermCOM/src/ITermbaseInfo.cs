/*
 * Declares, for COM clients, one termbase within a connection: where it lives, its name and state,
 * its indexes with the chosen source and target, and its owning connector.
 */
namespace Garletor.MultiTerm.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interface of a termbase taken into a connection.
    /// </summary>
    [ComVisible(true)]
    public interface ITermbaseInfo
    {
        string Id { get; }

        /// <summary>
        /// Typed as object, as is Filter_Raw, so COM clients get these values untyped.
        /// </summary>
        object Termbase_Raw { get; set; }

        bool Local { get; set; }

        string Path { get; set; }

        ITermbaseConnector Connector { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        bool Active { get; set; }

        bool SearchEnabled { get; set; }

        ITermbaseIndex[] IndexesAsArray { get; set; }

        ITermbaseIndex Source { get; set; }

        ITermbaseIndex Target { get; set; }

        object Filter_Raw { get; set; }

        bool ConnectionAlive { get; }

        bool Expired { get; set; }
    }
}
