namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// Which server memories to list: a page of those under a resource group, for the given languages.
    /// </summary>
    public class TranslationMemoryEntityQuery
    {
        /// <summary>
        /// How many matching memories to skip.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// How many memories the page holds.
        /// </summary>
        public int Size { get; set; }

        public string ResourceGroupPath { get; set; }

        public bool IncludeChildResourceGroups { get; set; }

        /// <summary>
        /// Includes project memories.
        /// </summary>
        public bool IsProject { get; set; }

        public string[] SourceLanguageCodes { get; set; }

        public string[] TargetLanguageCodes { get; set; }
    }
}
