namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// An AutoSuggest dictionary, named by its file.
    /// </summary>
    public class AutoSuggestDictionary : IAutoSuggestDictionary
    {
        public AutoSuggestDictionary(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; private set; }
    }
}
