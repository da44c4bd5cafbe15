namespace Garletor.MultiTerm.Client.Api.Search
{
    /// <summary>
    /// Represents the direction of the search performed in Termbase.Search(); search up or search down the entries.
    /// </summary>
    public enum SearchDirection
    {
        /// <summary>
        /// Up.
        /// </summary>
        Up,

        /// <summary>
        /// Down.
        /// </summary>
        Down
    }
}
