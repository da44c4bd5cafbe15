namespace Garletor.Enterprise2.MultiTerm.Client.IdentityModel
{
    /// <summary>
    /// Whether the last call to a server reached it.
    /// </summary>
    public enum ConnectionState
    {
        NotConnected,
        Connected
    }
}
