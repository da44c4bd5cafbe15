using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Core.Settings;


namespace Garletor.MultiTerm.Core.Common.Interfaces
{
    /// <summary>
    /// Per-termbase state shared by the connector, search and settings code.
    /// </summary>
    public interface ITermbaseInfo
    {
        ITermbase Termbase { get; set; }

        // the original termbase as an COM object
        object Termbase_Raw { get; set; }

        /// <summary>
        /// A file path for local termbases and a GUID for server ones, so compare it as an opaque
        /// string.
        /// </summary>
        string Id { get; }              // termbase unique id (filepath or GUID)

        bool Local { get; set; }        // indicates whether the termbase is local or remote

        string Path { get; set; }       // termbase file path

        ITermbaseConnector Connector { get; set; }  // set Connector

        string Name { get; set; }       // termbase name (without filename)

        string Description { get; set; }            // termbase description

        bool Active { get; set; }       // defines whether the termbase is activated

        bool SearchEnabled { get; set; }      // defines whether the termbase is to be searched
                                         // (dependens on the Active of true)

        bool IsReadOnly { get; }        // indicates termbase write access.

        /// <summary>
        /// Can trigger a remote check, so avoid polling it in tight loops.
        /// </summary>
        bool ConnectionAlive { get; }   // checks whether the remote connection is alive

        TermbaseIndexList Indexes { get; set; }      // termbase indexes

        /// <summary>
        /// Array view of Indexes; keep both in step when setting either.
        /// </summary>
        ITermbaseIndex[] IndexesAsArray { get; set; }

        /// <summary>
        /// Index searched from; should be one of Indexes.
        /// </summary>
        ITermbaseIndex Source { get; set; }

        ITermbaseIndex Target { get; set; }

        IFilterDefinition Filter { get; set; }       // filter (GARLETOR.MultiTerm.TMO.Interop)

        // the original filter as an COM object
        object Filter_Raw { get; set; }

        // retrieves individual termbase settings which have been read from the settings.xml during
        // instantiation of the TermbaseManager object (run-time mainly)
        TermbaseSettings Settings { get; }

        /// <summary>
        /// Marks the termbase as no longer usable for searches.
        /// </summary>
        bool Expired { get; set; }
    };
}
