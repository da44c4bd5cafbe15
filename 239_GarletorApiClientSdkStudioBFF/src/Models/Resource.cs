using Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Resource attached to a translation engine. The Can* flags are nullable, so null means the
    /// capability was not reported, which differs from false.
    /// </summary>
    public class Resource
    {
        /// <summary>
        /// Gets or sets resource id.
        /// </summary>
        /// <value>Returns System.String.</value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets resource name.
        /// </summary>
        /// <value>Returns System.String.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets resource type.
        /// </summary>
        /// <value>Returns ResourceType.</value>
        public ResourceType Type { get; set; }

        /// <summary>
        /// Gets or sets source language.
        /// </summary>
        /// <value>Returns System.String.</value>
        public string SourceLanguage { get; set; }

        /// <summary>
        /// Gets or sets target language.
        /// </summary>
        /// <value>Returns System.String.</value>
        public string TargetLanguage { get; set; }

        /// <summary>
        /// Gets or sets list of target language.
        /// </summary>
        /// <value>Returns list of System.String.</value>
        public List<string> AllTargetLanguages { get; set; }

        /// <summary>
        /// Get or set flag for resource having details
        /// </summary>
        /// <returns>Returns bool</returns>
        public bool HasDetails { get; set; }

        /// <summary>
        /// Get or set flag for resource can translate
        /// </summary>
        /// <returns>Returns Nullable bool</returns>
        public bool? CanTranslate { get; set; }

        /// <summary>
        /// Get or set flag for resource can concordance
        /// </summary>
        /// <returns>Returns Nullable bool</returns>
        public bool? CanConcordance { get; set; }

        /// <summary>
        /// Get or set flag for resource can update
        /// </summary>
        /// <returns>Returns Nullable bool</returns>
        public bool? CanUpdate { get; set; }

        /// <summary>
        /// Get or set penalty for resource
        /// </summary>
        /// <returns>Returns int</returns>
        public int Penalty { get; set; }
    }
}
