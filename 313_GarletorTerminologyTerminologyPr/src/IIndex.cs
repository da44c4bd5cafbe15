namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Base index interface
    /// </summary>
    public interface IIndex
    {
        /// <summary>
        /// Name and Locale identify the language index passed as source or destination in searches.
        /// </summary>
        string Name { get; }
        string Locale { get; }
    }
}
