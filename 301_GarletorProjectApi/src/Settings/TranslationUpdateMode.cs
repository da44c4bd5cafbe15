namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// How the translate task treats a target that already holds a translation. The task, its
    /// report and the settings page name the same three choices in their own words: those
    /// names are aliases of one value.
    /// </summary>
    public enum TranslationUpdateMode
    {
        /// <summary>
        /// Only empty targets are filled.
        /// </summary>
        KeepExistingTranslation = 0,
        KeepExisting = KeepExistingTranslation,
        OnlyEmpty = KeepExistingTranslation,
        NoUpdate = KeepExistingTranslation,

        /// <summary>
        /// A translation is replaced when the match found is better than the one it came from.
        /// </summary>
        OverwriteExistingTranslationIfBetterMatch = 1,
        OverwriteOnlyIfGreater = OverwriteExistingTranslationIfBetterMatch,
        UpdateFuzzyMatches = OverwriteExistingTranslationIfBetterMatch,
        TMMatchValueComparison = OverwriteExistingTranslationIfBetterMatch,
        UpdateIfBetter = OverwriteExistingTranslationIfBetterMatch,

        /// <summary>
        /// Every translation is replaced by the match found.
        /// </summary>
        OverwriteExistingTranslation = 2,
        Overwrite = OverwriteExistingTranslation,
        OverwriteAll = OverwriteExistingTranslation,
        Always = OverwriteExistingTranslation
    }
}
