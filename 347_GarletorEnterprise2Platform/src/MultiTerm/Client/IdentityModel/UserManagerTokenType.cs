namespace Garletor.Enterprise2.MultiTerm.Client.IdentityModel
{
    /// <summary>
    /// How a user signs in to a terminology server: with the Windows account, a user of the server's
    /// own user manager, or one of the token kinds the server hands out.
    /// </summary>
    public enum UserManagerTokenType
    {
        Windows,
        CustomUser,
        RequestSecurityToken,
        RefreshToken,
        KerberosToken,
        SAML,
        Basic,
        Form,
        ACCEDO
    }
}
