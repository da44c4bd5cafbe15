using Garletor.Core.Api.DataAccess;

namespace Garletor.Core.DataAccess
{
    /// <summary>
    /// Defines the kind of client-side DB to use
    /// </summary>
    public enum LocalDBProvider
    {
        SQLite,
        Firebird
    };
}
