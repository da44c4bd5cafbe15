// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: TermbaseRepository, a
// repository of termbases the user connects to before using its termbases; only the members that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface TermbaseRepository
    {
        Termbases Termbases { get; }

        /// <summary>mtNotAuthorized when the user was given no access.</summary>
        MtUserType Connect(string UserId, string Password);

        void Disconnect();
    }
}
