namespace Garletor.ProjectApi
{
    /// <summary>
    /// An AutoSuggest dictionary used by a language direction.
    /// </summary>
    public interface IAutoSuggestDictionary
    {
        /// <summary>
        /// The path of the dictionary file.
        /// </summary>
        string FilePath { get; }
    }
}
