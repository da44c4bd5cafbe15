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
        LogonCancelled,
        /// <summary>Signed in: LoggedOn, under the names some callers use.</summary>
        Success = LoggedOn,
        Ok = LoggedOn,
        OK = LoggedOn,
        /// <summary>The user cancelled signing in: LogonCancelled, under the name the publish wizard uses.</summary>
        Cancelled = LogonCancelled,
        /// <summary>The names the editor's check-out checker uses: signed in, server not reached, sign-in refused.</summary>
        LogonSuccessful = LoggedOn,
        Offline = ConnectionFailed,
        LogonDenied = LogonFailed
    }
}
