using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// One source language with its target languages.
    /// </summary>
    public class Languages
    {
        /// <summary>
        /// Gets or sets the source language.
        /// </summary>
        /// <value>Returns System.String.</value>
        public string SourceLanguage { get; set; }

        /// <summary>
        /// Gets or sets list of target languages.
        /// </summary>
        /// <value>Returns list of System.String.</value>
        public List<string> TargetLanguages { get; set; }
    }
}
