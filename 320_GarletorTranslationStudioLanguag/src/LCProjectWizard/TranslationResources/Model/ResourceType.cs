namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model
{
    /// <summary>
    /// MT is pinned at 0, so TM = 1, TB = 2, LLM = 3 and Unknown = 4; reordering members changes
    /// any stored numbers.
    /// </summary>
    public enum ResourceType
    {
        /// <summary>
        /// Machine Translation
        /// </summary>
        MT = 0,
        /// <summary>
        /// Translation Memory
        /// </summary>
        TM,
        /// <summary>
        /// TermBase
        /// </summary>
        TB,
        /// <summary>
        /// Large Language Model
        /// </summary>
        LLM,
        Unknown
    }
}
