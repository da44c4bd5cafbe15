namespace Garletor.MultiTerm.Core.Common.Interfaces
{
    /// <summary>
    /// Numeric values may be persisted, so keep them fixed.
    /// </summary>
    public enum tSearchMode
    {
        Normal = 0,
        Fuzzy = 1,
        Fulltext = 2,
        FuzzySearch = Fuzzy,
        FullTextSearch = Fulltext
    }
}
