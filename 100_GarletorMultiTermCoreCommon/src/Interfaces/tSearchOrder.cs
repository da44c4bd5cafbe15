namespace Garletor.MultiTerm.Core.Common.Interfaces
{
    /// <summary>
    /// Values differ from MultiSearchType, so map by name, not number.
    /// </summary>
    public enum tSearchOrder
    {
        Hierarchical = 0,
        Sequential = 1,
        Parallel = 2,

        // How a term lookup orders its hits.
        AlphabeticOrder = 3,
        TermidOrder = 4,
        IndexOrder = 5,

        // How term recognition matches terms.
        Linguistic = 6,
        Exact = 7,
        Full = 8,

        // The same orders under the names the editor's actions, ribbons and services use.
        ORDER_HIERARCHICAL = Hierarchical,
        soHierarchical = Hierarchical,
        tmSOHierarchical = Hierarchical,
        ORDER_SEQUENTIAL = Sequential,
        soSequential = Sequential,
        tmSOSequential = Sequential,
        ORDER_PARALLEL = Parallel,
        soParallel = Parallel,
        tmSOParallel = Parallel
    }
}
