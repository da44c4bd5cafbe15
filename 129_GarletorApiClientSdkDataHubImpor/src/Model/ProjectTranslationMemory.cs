namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Proejet Translation Memory Object
    /// Only TMs that have been specifically used in a project for translation lookup are included.
    /// These TMs may also be used for autosuggestions during editing, or autotranslate during pre-translation
    /// </summary>
    public class ProjectTranslationMemory : BaseEvent
    {
        /// <summary>
        /// Identifies the originating project ID of this TM
        /// </summary>
        public string OriginatingProjectId { get; set; }
        /// <summary>
        /// ProjectTranslationMemory UUID
        /// </summary>
        public string OriginatingGSKey { get; set; }
        /// <summary>
        /// Source language of the translation memory
        /// </summary>
        public string SourceLanguage { get; set; }
        /// <summary>
        /// Target language of the translation memory
        /// </summary>
        public string TargetLanguage { get; set; }
    }
}
