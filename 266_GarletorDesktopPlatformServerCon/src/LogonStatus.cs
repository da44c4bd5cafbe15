namespace Garletor.Desktop.Platform.ServerConnectionPlugin
{
    /// <summary>
    /// Outcome of making sure the user is signed in to a server.
    /// </summary>
    public enum LogonStatus
    {
        LoggedOn,
        ConnectionFailed,
        LogonFailed,
        LogonCancelled
    }
}
