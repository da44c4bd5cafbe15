namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// How the server signs in to a database server: with its own (integrated) identity, or with a
    /// database user name and password.
    /// </summary>
    public enum DatabaseServerAuthenticationType
    {
        Integrated,
        User
    }
}
