namespace MideLix.BcmLite
{
    /// <summary>
    /// A bilingual document of one file.
    /// </summary>
    public class Document
    {
        public Document(string name, string sourceLanguageCode, string targetLanguageCode, File file)
        {
            Name = name;
            SourceLanguageCode = sourceLanguageCode;
            TargetLanguageCode = targetLanguageCode;
            File = file;
        }

        /// <summary>
        /// A document in one language: its target language is the source language.
        /// </summary>
        public Document(string name, string sourceLanguageCode, File file) : this(name, sourceLanguageCode, sourceLanguageCode, file)
        {
        }

        public string Name { get; set; }

        public string SourceLanguageCode { get; set; }

        public string TargetLanguageCode { get; set; }

        public File File { get; set; }
    }
}
