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

        public string Name { get; set; }

        public string SourceLanguageCode { get; set; }

        public string TargetLanguageCode { get; set; }

        public File File { get; set; }
    }
}
