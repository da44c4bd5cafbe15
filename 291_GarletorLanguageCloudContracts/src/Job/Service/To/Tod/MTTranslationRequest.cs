/*
 * Carries one translation request as JSON with PascalCase keys. It holds the text or file
 * reference, the source and target, download, upload and callback URLs, the term markup state,
 * term ids and a domain code.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Job.Service.To.Tod
{
   public class MTTranslationRequest
    {
        [JsonProperty("Text")]
        public string Text { get; set; }

        [JsonProperty("From")]
        public string From { get; set; }

        [JsonProperty("To")]
        public string To { get; set; }

        /// <summary>
        /// Lp is an int, so leaving it unset sends 0.
        /// </summary>
        [JsonProperty("Lp")]
        public int Lp { get; set; }

        /// <summary>
        /// Unset string fields are written as JSON null unless the serializer settings drop nulls.
        /// </summary>
        [JsonProperty("FileId")]
        public string FileId { get; set; }

        [JsonProperty("JobId")]
        public string JobId { get; set; }

        [JsonProperty("Encoding")]
        public string Encoding { get; set; }

        [JsonProperty("FileDownloadUrl")]
        public string FileDownloadUrl { get; set; }

        [JsonProperty("FileUploadUrl")]
        public string FileUploadUrl { get; set; }

        [JsonProperty("CallbackUrl")]
        public string CallbackUrl { get; set; }

        [JsonProperty("TermMarkupState")]
        public TermMarkup TermMarkupState { get; set; }

        /// <summary>
        /// TermIds is a non-generic list, so its entries come back as plain JSON values when
        /// deserialized.
        /// </summary>
        [JsonProperty("TermIds")]
        public IList TermIds { get; set; }

        [JsonProperty("DomainCode")]
        public string DomainCode { get; set; }    
    }

}
