using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.ProjectTm
{
    /// <summary>
    /// A delegate for checking if a TM exists
    /// </summary>
    /// <param name="languageDirection">Language direction of TM to check</param>
    /// <returns>True if TM exists, false otherwise</returns>
    public delegate bool CheckTranslationMemoryDelegate(ILanguageDirection languageDirection);
}
