/*
 * V2 counterpart of ViewProjectResponseV1 with ProjectV2 in place of ProjectV1. The success flag,
 * payment details, upload token and SID keys are the same.
 */
using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Job.To.Commons;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Job.To.V2
{
    public class ViewProjectResponseV2 : GenericResponse
    {
        [JsonProperty(PropertyName = "project")]
        public ProjectV2 Project { get; set; }

        [JsonProperty(PropertyName = "paymentDetails")]
        public ProjectPaymentDetails PaymentDetails { get; set; }

        [JsonProperty(PropertyName = "uploadToken")]
        public string UploadToken { get; set; }

        [JsonProperty(PropertyName = "SID")]
        public string SID { get; set; }
    }
}
