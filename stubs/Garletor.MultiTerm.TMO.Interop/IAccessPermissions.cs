// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IAccessPermissions, what the user may do in a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IAccessPermissions
    {
        bool CanImport { get; }

        bool CanExport { get; }

        bool CanEditTermbaseDefinition { get; }

        bool MustUseInputModel { get; }

        EntryClassesPermissions EntryClasses { get; }

        IndexesPermissions IndexesPermissions { get; }

        /// <summary>Whether the user may write the entry-level fields.</summary>
        bool EntryLevelWrite { get; }
    }
}
