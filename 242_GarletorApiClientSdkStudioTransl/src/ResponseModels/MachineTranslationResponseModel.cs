using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
    /// <summary>
    /// Engine that can serve a requested language pair, with the requested languages kept apart
    /// from the languages the engine was configured with.
    /// </summary>
    public class MachineTranslationResponseModel
    {
        /// <summary>
        /// engine id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// engine name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// source language that matches the engine (the inbound language may contain locale information)
        /// </summary>
        public string MatchingSourceLanguage { get; set; }

        /// <summary>
        /// target languages that match the engine (the outbound language may contain locale information)
        /// </summary>
        public ICollection<string> MatchingTargetLanguages { get; set; }

        /// <summary>
        /// original source language that the engine was configured with. Should match MatchingSourceLanguage if there is no defined fuzzy matching for that language
        /// </summary>
        public string EngineSourceLanguage { get; set; }

        /// <summary>
        /// original target language that the engine was configured with. Should match one of the MatchingTargetLanguages if there is no defined fuzzy matching for that language
        /// </summary>
        public string EngineTargetLanguage { get; set; }

        /// <summary>
        /// other Machine translation Features
        /// </summary>
        public MachineTranslationFeatures Features { get; set; }

        /// <summary>
        /// Glossaries that match source and target of the machine translation engine
        /// </summary>
        public ICollection<MachineTranslationGlossary> Glossaries { get; set; }
    }
}
