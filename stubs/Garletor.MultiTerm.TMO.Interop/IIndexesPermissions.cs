// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IIndexesPermissions, the user's rights by index; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IIndexesPermissions
    {
        /// <summary>The indexes the user may read, as XML: an index element with its name for each.</summary>
        string ReadIndexes { get; }

        /// <summary>The indexes the user may write, as XML: an index element with its name for each.</summary>
        string WriteIndexes { get; }

        IIndexPermissions this[object Index] { get; }
    }
}
