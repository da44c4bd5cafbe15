using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
    /// <summary>
    /// Presents a translation engine that resembles an MT system
    /// </summary>
    public class TranslationEngineResponseModel
    {
        /// <summary>
        /// unique id of this translation engine
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Name of this translation engine instance - e.g. "EN-FR Legal RBMT".
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// the location (LanguageCloud, FileBased or GroupShare(Enterprise)) to which this translation engine has been deployed
        /// possible values are - 'LanguageCloud', 'FileBased', 'GroupShare'
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Language processing rule id (optional).
        /// </summary>
        public string LanguageProcessingRuleId { get; set; }

        /// <summary>
        /// Language processing rule name (optional).
        /// </summary>
        public string LanguageProcessingRuleName { get; set; }

        /// <summary>
        /// list of supported language pairs supported by this translation engine
        /// </summary>
        public ICollection<Languages> Languages { get; set; }

        /// <summary>
        /// list of resources used 'under the hood' by this translation engine
        /// </summary>
        public ICollection<Resource> Resources { get; set; }
    }
}
