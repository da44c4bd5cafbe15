namespace Garletor.MultiTerm.Core.Common.Interfaces
{
    /// <summary>
    /// Values differ from MultiSearchType, so map by name, not number.
    /// </summary>
    public enum tSearchOrder
    {
        Hierarchical = 0,
        Sequential = 1,
        Parallel = 2
    }
}
