namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// Builds user management clients for a server.
    /// </summary>
    public interface IUserManagerClientFactory
    {
        /// <summary>
        /// A client signed in with the given credentials, or with those kept for the server when
        /// none are given.
        /// </summary>
        IUserManagerClient Create(string baseAddress, UserCredentials credentials = null);
    }
}
