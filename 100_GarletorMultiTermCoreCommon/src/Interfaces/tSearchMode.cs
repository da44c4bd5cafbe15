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
        FullTextSearch = Fulltext,

        // The same modes under the names the editor's actions, ribbons and views use.
        SEARCH_NORMAL = Normal,
        smNormal = Normal,
        tmSMNormal = Normal,
        SEARCH_FUZZY = Fuzzy,
        smFuzzy = Fuzzy,
        smSearchStart = Fuzzy,
        tmSMFuzzy = Fuzzy,
        SEARCH_FULLTEXT = Fulltext,
        smSearchFullText = Fulltext,
        tmSMFullText = Fulltext,
        STRING = Fulltext
    }
}
