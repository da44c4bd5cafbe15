namespace Garletor.Enterprise2.MultiTerm.Client.IdentityModel
{
    /// <summary>
    /// What the server made of the credentials kept for it.
    /// </summary>
    public enum CredentialState
    {
        Unknown,
        Valid,
        Invalid,
        SwitchedUser
    }
}
