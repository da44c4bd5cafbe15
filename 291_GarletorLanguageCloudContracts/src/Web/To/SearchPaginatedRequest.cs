/*
 * Base for paginated searches. "from" and "to" are strings, so derived requests inherit both keys
 * as text.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;
using System.Linq;

namespace Garletor.LanguageCloud.Contracts.Web.To
{
   public class SearchPaginatedRequest
    {
        [JsonProperty("from")]
        public string From { get; set; }

        [JsonProperty("to")]
        public string To { get; set; }
    }
}
