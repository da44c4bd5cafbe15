// Stand-in for the terminology engine's server interop (a native host that isn't here): mtDatabaseType, the kind of
// database server a termbase is kept on.
namespace Garletor.MultiTerm.Server.Interop
{
    public enum mtDatabaseType
    {
        mtJet = 0,
        mtSqlServer = 1,
        mtOracle = 2
    }
}
