namespace Garletor.MultiTerm.Client.Api
{
    /// <summary>
    /// This machine's termbase files (see <see cref="LocalTermbase"/>): they need no sign-in, so the repository is
    /// connected whenever it is used.
    /// </summary>
    public class LocalRepository : TermbaseRepository
    {
        public override bool IsConnected
        {
            get { return true; }
        }
    }
}
