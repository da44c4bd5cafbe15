namespace Garletor.MultiTerm.Client.Api.Search
{
    /// <summary>
    /// Defines the search order for MultiTerm search operations.
    /// </summary>
    public enum SearchOrder
    {
        /// <summary>
        /// Values are explicit, so adding or reordering members keeps existing numbers.
        /// </summary>
        Sequential = 0,

        Hierarchical = 1,

        Parallel = 2
    }
}
