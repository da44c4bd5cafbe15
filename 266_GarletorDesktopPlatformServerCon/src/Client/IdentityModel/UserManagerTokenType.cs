namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// How a user signs in to a server: as the current Windows user, as a user of the server's own
    /// user manager, as another Windows user named with a password, through single sign-on (SAML 2),
    /// or as a team user. Stored by name in the credentials cache.
    /// </summary>
    public enum UserManagerTokenType
    {
        WindowsUser,
        CustomUser,
        CustomWindowsUser,
        Saml2User,
        Team
    }
}
