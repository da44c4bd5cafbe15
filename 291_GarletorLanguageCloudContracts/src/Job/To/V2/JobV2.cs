/*
 * Defines the V2 job record and its per-file details. JobV2 matches JobV1 key for key but uses
 * JobStateEnumV2 and embeds FileWordCountDetailsV2. The same FileWordCountDetailsV2 object is what
 * AddFilesDetailsRequestV2 and UpdateFilesDetailsRequestV2 send, and ViewJobResponseV2 and
 * ViewJobResponseManagerV2 each wrap one JobV2.
 */
using System;
using System.Collections;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Project;

namespace Garletor.LanguageCloud.Contracts.Job.To.V2
{
    public class JobV2 : BaseTransferObjectEntity
    {
        [JsonProperty(PropertyName = "deadline")]
        public DateTime Deadline { get; set; }

        /// <summary>
        /// This job-level language pair is separate from the from and to inside FileDetails, and
        /// nothing here keeps the two pairs equal.
        /// </summary>
        [JsonProperty(PropertyName = "from")]
        public string From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public string To { get; set; }

        [JsonProperty(PropertyName = "price")]
        public long Price { get; set; }

        [JsonProperty(PropertyName = "currentState")]
        public JobStateEnumV2 CurrentState { get; set; }

        [JsonProperty(PropertyName = "stateHistory")]
        public IList StateHistory { get; set; }

        [JsonProperty(PropertyName = "sourceFileId")]
        public string SourceFileId { get; set; }

        [JsonProperty(PropertyName = "translationFileId")]
        public string TranslationFileId { get; set; }

        [JsonProperty(PropertyName = "projectId")]
        public string ProjectId { get; set; }

        /// <summary>
        /// This is a single file-details object, the same type the add and update requests carry,
        /// so a job holds one file.
        /// </summary>
        [JsonProperty(PropertyName = "fileDetails")]
        public FileWordCountDetailsV2 FileDetails { get; set; }

        [JsonProperty(PropertyName = "jobComments")]
        public IList JobComments { get; set; }

        [JsonProperty(PropertyName = "notificationCallbackURL")]
        public string NotificationCallbackURL { get; set; }
    }

    /// <summary>
    /// Extends the V1 file-details shape with an id, FPS quote status, quality, language pair and
    /// document type. Unlike FileWordCountDetailsV1, it has no termbaseIds key.
    /// </summary>
    public class FileWordCountDetailsV2
    {
        /// <summary>
        /// Lowercase id, distinct from the PascalCase Id of BaseTransferObjectEntity; this class
        /// does not inherit that base, so only this key appears.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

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

        [JsonProperty(PropertyName = "encoding")]
        public string Encoding { get; set; }

        /// <summary>
        /// None of the enum properties below carry a converter attribute, so by default they travel
        /// as numbers.
        /// </summary>
        [JsonProperty(PropertyName = "fpsQuotable")]
        public FPSQuoteEnum FpsQuotable { get; set; }

        [JsonProperty(PropertyName = "quality")]
        public TranslationQualityEnum Quality { get; set; }

        [JsonProperty(PropertyName = "from")]
        public string From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public string To { get; set; }

        [JsonProperty(PropertyName = "documentType")]
        public DocumentType DocumentType { get; set; }
    }
}
