/*
 * Response for viewing a V1 project. It inherits the success flag from GenericResponse and adds
 * the project, its payment details, an upload token and an SID string.
 */
using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Job.To.Commons;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Job.To.V1
{
    public class ViewProjectResponseV1 : GenericResponse
    {
        [JsonProperty(PropertyName = "project")]
        public ProjectV1 Project { get; set; }

        [JsonProperty(PropertyName = "paymentDetails")]
        public ProjectPaymentDetails PaymentDetails { get; set; }

        [JsonProperty(PropertyName = "uploadToken")]
        public string UploadToken { get; set; }

        [JsonProperty(PropertyName = "SID")]
        public string SID { get; set; }
    }
}
