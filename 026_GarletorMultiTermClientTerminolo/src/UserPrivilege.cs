namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    /// <summary>
    /// Defines the possible options in regards to the privilege level for the logged user.
    /// </summary>
    public enum UserPrivilege
    {
        /// <summary>
        /// LoggedOut is negative so that every higher privilege compares greater than None.
        /// </summary>
        LoggedOut = -1,
        None,
        NormalUser,
        AdminUser
    }
}
