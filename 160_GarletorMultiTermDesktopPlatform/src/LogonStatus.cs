/*
 * Four logon outcomes; LoggedOn is the default, zero value.
 */
namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin
{
    public enum LogonStatus
    {
        LoggedOn,
        ConnectionFailed,
        LogonFailed,
        LogonCancelled
    }
}
