namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// An account user represents a relation between an account and a user.
    /// </summary>
    public class AccountUser
    {
    }
}
