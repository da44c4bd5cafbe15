// Stand-in for the terminology engine's server interop (a native host that isn't here): mtPrivilege, what a signed-in
// user may do on the server. The values are those the connectors' ServerPrivilege reads back.
namespace Garletor.MultiTerm.Server.Interop
{
    public enum mtPrivilege
    {
        mtLoggedOut = -1,
        mtUnauthorized = 0,
        mtNormalUser = 1,
        mtSuperUser = 2
    }
}
