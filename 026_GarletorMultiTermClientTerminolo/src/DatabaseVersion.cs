/*
 * Lists database version codes; CurrentMtDatabaseVersion and Database91 are both 910, so they are
 * one enum value.
 */
namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    internal enum DatabaseVersion
    {
        DatabaseUnknown = 1,
        Database91 = 910,
        Database85 = 850,
        Database81 = 810,
        Database80 = 800,
        Database75 = 750,
        Database71 = 710,
        Database62 = 620,
        CurrentMtDatabaseVersion = 910
    }
}
