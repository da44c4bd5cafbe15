namespace Garletor.BestMatchService.TranslationProvider
{
    internal static class Constants
    {
        /// <summary>
        /// Name of the app setting holding the batch request timeout in seconds; the key and its
        /// name are spelled as shown.
        /// </summary>
        public const string BatchRequestTimoutAppSetting = "BatchRequestTimoutSeconds";

        /// <summary>
        /// Timeout in seconds used when the app setting is absent, two minutes.
        /// </summary>
        public const int DefaultBatchRequestTimoutAppSetting = 120;
        public const string AnalyseTaskId = "Garletor.ProjectApi.AutomaticTasks.Analysis";
        public const string TranslateTaskId = "Garletor.ProjectApi.AutomaticTasks.Translate";
        public const string WordCountsKey = "WordCounts";
        public const string SubsegmentMatchTypeBaseline = "Baseline";
        public const string SubsegmentMatchTypeFull = "Full";
        /// <summary>
        /// Relative page path; {0} is filled with a translation engine id.
        /// </summary>
        public const string LanguageCloudTranslationEngineDetailsPage = "resources/translation-engines/edit/{0}";
        public const string LanguageCloudTranslationEnginesPage = "resources/translation-engines";
        public const string ResourcesTranslatingCloudHelpId = "BestMatch_Resources_Cloud";
        /// <summary>
        /// Maximum depth used when serializing the bilingual content model to JSON.
        /// </summary>
        public const int BcmMaxDeptJsonSerialisationSetting = 200;

        /// <summary>
        /// In case we parse a file with special tags metadata in the TU, the tags properties will by named "Highlights".
        /// In case we parse a file without special tags metadata in the TU and any other metadataProperty is present
        /// the "Properties" will only contain the internal TU identifier,named "tuid".
        /// </summary>
        public const string MetadataHighlightsPropertyName = "Highlights";

        /// <summary>
        /// Property name holding the internal translation unit identifier in unit metadata.
        /// </summary>
        public const string MetadataTuidPropertyName = "tuid";
    }
}
