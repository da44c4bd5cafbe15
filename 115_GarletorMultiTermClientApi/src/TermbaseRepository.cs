namespace Garletor.MultiTerm.Client.Api
{
    /// <summary>
    /// Where termbases are kept: this machine's termbase files, or a terminology server the user signs in to.
    /// </summary>
    public abstract class TermbaseRepository
    {
        /// <summary>
        /// True while the repository's termbases can be used.
        /// </summary>
        public abstract bool IsConnected { get; }
    }
}
