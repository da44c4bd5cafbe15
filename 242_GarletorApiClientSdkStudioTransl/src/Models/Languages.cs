using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models
{
    /// <summary>
    /// Presents a language pair with source/target languages
    /// </summary>
    public class Languages
    {
        /// <summary>
        /// Unique id of the source language
        /// </summary>
        public string SourceLanguage { get; set; }

        /// <summary>
        /// List of target language unique ids supported by the source language
        /// </summary>
        public List<string> TargetLanguages { get; set; }
    }
}
