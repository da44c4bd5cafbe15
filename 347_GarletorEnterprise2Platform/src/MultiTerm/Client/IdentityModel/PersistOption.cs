namespace Garletor.Enterprise2.MultiTerm.Client.IdentityModel
{
    /// <summary>
    /// Whether a sign-in is remembered beyond the session.
    /// </summary>
    public enum PersistOption
    {
        NONE,
        PERSIST
    }
}
