namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Project MT engine object
    /// </summary>
    public class ProjectMachineTranslationEngine : BaseEvent
    {
        /// <summary>
        /// ProjectMTProvider UUID
        /// </summary>
        public string OriginatingGSKey { get; set; }
        /// <summary>
        /// Name of Machine translation engine
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Type of MT engine eg. GARLETOR MT (Server)
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Identifies if GARLETOR provided MT engine was used in the project. 
        /// Writing Translations – ApiType: ls-mt or an URI containing ‘languagecloud’ product feature set
        /// Statistical MT - Providers configured to “use” as document importer. Future Lingotek cloud MT workflows documents to be defined.
        /// </summary>
        public int IsGARLETOR { get; set; }
        /// <summary>
        /// Identifies if the MT is used or configured
        /// Configure implies that the MT parameters are manipulated and is NOT available in the in Studio Forms UI
        /// </summary>
        public string Method { get; set; }
        /// <summary>
        /// Source language of the MT engine
        /// </summary>
        public string SourceLanguage { get; set; }
        /// <summary>
        /// Target language of the MT engine
        /// </summary>
        public string TargetLanguage { get; set; }
        /// <summary>
        /// Identifies the originating project ID of this MT engine
        /// </summary>
        public string OriginatingProjectId { get; set; }
    }
}
