// Stand-in for the terminology engine's COM interop interface ITermbase (an open termbase); only the members that
// callers read. The native engine that implements it is not here.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ITermbase
    {
        /// <summary>The termbase's definition: its indexes and its definition XML.</summary>
        ITermbaseDefinition Definition { get; }

        /// <summary>Facts about the termbase's content.</summary>
        ITermbaseInformation Information { get; }

        /// <summary>True for a termbase in a local file, false for one on a server.</summary>
        bool _IsLocal { get; }

        string Name { get; }

        /// <summary>The termbase file's path, or its address on the server.</summary>
        string _Path { get; }

        bool IsReadOnly { get; }

        /// <summary>What the signed-in user may do in the termbase.</summary>
        IAccessPermissions AccessPermissions { get; }

        FilterDefinitions FilterDefinitions { get; }

        LayoutDefinitions LayoutDefinitions { get; }

        ImportDefinitions ImportDefinitions { get; }

        ExportDefinitions ExportDefinitions { get; }

        InputModelDefinitions InputModelDefinitions { get; }
    }
}
