namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// What is known of the credentials kept for a server: not tried yet, accepted, refused, or not
    /// there to try.
    /// </summary>
    public enum CredentialState
    {
        NotValidated,
        Valid,
        Invalid,
        Unavailable
    }
}
