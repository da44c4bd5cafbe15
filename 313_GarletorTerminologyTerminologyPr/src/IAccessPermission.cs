/*
 * Read-only description of what a user may do on a termbase, from import, export and definition
 * editing down to read and write lists for each entry class and each index.
 */
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public interface IAccessPermission
    {
        bool CanChangeEntryClass { get; }
        bool CanEditTermbaseDefinition { get; }
        bool CanExport { get; }
        bool CanImport { get; }
        IList<IEntryClassPermission> EntryClassesPermissions { get; }
        bool EntryLevelRead { get; }
        bool EntryLevelWrite { get; }
        IList<IIndexPermission> IndexesPermissions { get; }
        bool MustUseInputModel { get; }
    } 
}
