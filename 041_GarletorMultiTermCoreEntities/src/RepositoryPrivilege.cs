/*
 * User privilege levels, ordered from logged out at -1 up to administrator at 3.
 */
namespace Garletor.MultiTerm.Core.Entities {
    public enum RepositoryPrivilege {
        LoggedOut = -1,
        Unauthorized = 0,
        MultiTermUser = 1,
        MultiTermElevatedUser = 2,
        MultiTermAdministrator = 3
    }
}
