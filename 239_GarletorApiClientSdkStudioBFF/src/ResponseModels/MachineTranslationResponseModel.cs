using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Capability flags reported for a machine translation engine. A flag missing from the payload
    /// reads as false.
    /// </summary>
    public class MachineTranslationFeatures
    {
        public bool UpdateEnabled { get; set; }

        public bool SelfTrained { get; set; }

        public bool TrustScoreEnabled { get; set; }

    }

    /// <summary>
    /// Glossary linked to a machine translation engine, identified by id and name.
    /// </summary>
    public class MachineTranslationGlossary
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Machine translation engine as returned by the service. No attributes are set, so keys are
    /// matched by property name and missing values stay null.
    /// </summary>
    public class MachineTranslationResponseModel
    {
        /// <summary>
        /// Gets or sets the MachineTranslation id.
        /// </summary>
        /// <value>Returns System.String.</value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>Returns System.String.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the matching source language.
        /// </summary>
        /// <value>Returns System.String.</value>
        public string MatchingSourceLanguage { get; set; }

        /// <summary>
        /// Gets or sets the matching target languages.
        /// </summary>
        /// <value>Returns a collection of System.String.</value>
        public ICollection<string> MatchingTargetLanguages { get; set; }

        /// <summary>
        /// Gets or sets the engine source language.
        /// </summary>
        /// <value>Returns System.String.</value>
        public string EngineSourceLanguage { get; set; }

        /// <summary>
        /// Gets or sets the engine target language.
        /// </summary>
        /// <value>Returns System.String.</value>
        public string EngineTargetLanguage { get; set; }

        /// <summary>
        /// Gets or sets the Features.
        /// </summary>
        /// <value>Returns MachineTranslationFeatures.</value>
        public MachineTranslationFeatures Features { get; set; }

        /// <summary>
        /// Null when the payload has no glossaries. Callers should check before enumerating.
        /// </summary>
        public ICollection<MachineTranslationGlossary> Glossaries { get; set; }
    }
}
