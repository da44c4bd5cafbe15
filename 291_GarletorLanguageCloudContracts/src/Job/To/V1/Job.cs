/*
 * Defines the V1 job record and its file details. JobV1 inherits the shared record fields, so its
 * JSON mixes the base PascalCase keys with its own camelCase ones. It embeds one
 * FileWordCountDetailsV1 under fileDetails, while stateHistory and jobComments stay untyped lists.
 * ViewJobResponseV1 wraps one JobV1 under job.
 */
using System;
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.V1
{
    public class JobV1 : BaseTransferObjectEntity
    {
        /// <summary>
        /// This is a non-nullable DateTime, so without a deadline key it stays DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "deadline")]
        public DateTime Deadline { get; set; }

        [JsonProperty(PropertyName = "from")]
        public string From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public string To { get; set; }

        [JsonProperty(PropertyName = "price")]
        public long Price { get; set; }

        /// <summary>
        /// No converter is attached to this property, so by default the state travels as the enum's
        /// number.
        /// </summary>
        [JsonProperty(PropertyName = "currentState")]
        public JobStateEnumV1 CurrentState { get; set; }

        [JsonProperty(PropertyName = "stateHistory")]
        public IList StateHistory { get; set; }

        [JsonProperty(PropertyName = "sourceFileId")]
        public string SourceFileId { get; set; }

        [JsonProperty(PropertyName = "translationFileId")]
        public string TranslationFileId { get; set; }

        [JsonProperty(PropertyName = "projectId")]
        public string ProjectId { get; set; }

        /// <summary>
        /// This is a single object, not a list, so a job holds the details of exactly one file.
        /// </summary>
        [JsonProperty(PropertyName = "fileDetails")]
        public FileWordCountDetailsV1 FileDetails { get; set; }

        [JsonProperty(PropertyName = "jobComments")]
        public IList JobComments { get; set; }

        [JsonProperty(PropertyName = "notificationCallbackURL")]
        public string NotificationCallbackURL { get; set; }
    }


    /// <summary>
    /// Counts and pricing for one file. Price and duration appear both as numbers and as
    /// preformatted strings, and nothing in this class keeps the two forms in step.
    /// </summary>
    public class FileWordCountDetailsV1
    {
        [JsonProperty(PropertyName = "fileId")]
        public string FileId { get; set; }

        [JsonProperty(PropertyName = "xliffFileId")]
        public string XliffFileId { get; set; }

        [JsonProperty(PropertyName = "wordCount")]
        public long WordCount { get; set; }

        [JsonProperty(PropertyName = "charCount")]
        public long CharCount { get; set; }

        [JsonProperty(PropertyName = "fileName")]
        public string FileName { get; set; }

        [JsonProperty(PropertyName = "size")]
        public long Size { get; set; }

        [JsonProperty(PropertyName = "failureCode")]
        public string FailureCode { get; set; }

        [JsonProperty(PropertyName = "note")]
        public string Note { get; set; }

        [JsonProperty(PropertyName = "price")]
        public long Price { get; set; }

        [JsonProperty(PropertyName = "duration")]
        public long Duration { get; set; }

        [JsonProperty(PropertyName = "formattedPrice")]
        public string FormattedPrice { get; set; }

        [JsonProperty(PropertyName = "formattedDuration")]
        public string FormattedDuration { get; set; }

        /// <summary>
        /// Encoding is a free-form string here, as it is in MTTranslationRequest.
        /// </summary>
        [JsonProperty(PropertyName = "encoding")]
        public string Encoding { get; set; }

        /// <summary>
        /// Untyped list of termbase ids; FileWordCountDetailsV2 has no such key.
        /// </summary>
        [JsonProperty(PropertyName = "termbaseIds")]
        public IList TermbaseIds { get; set; }
    }
}
