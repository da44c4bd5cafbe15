namespace Garletor.MultiTerm.Studio.Editor
{
    /// <summary>
    /// Keys and values the plug-in's pages and jobs share.
    /// </summary>
    internal static class PluginConstants
    {
        /// <summary>
        /// The batch edit wizard's custom data that tells the edit actions which of its jobs runs them: the preview
        /// (search), which only lists what would change, or the edit itself (replace).
        /// </summary>
        internal static class BatchActionSearch
        {
            public const string CURRENT_ACTION = "BatchActionSearch.CurrentAction";

            public const string SEARCH = "Search";

            public const string REPLACE = "Replace";
        }
    }
}
