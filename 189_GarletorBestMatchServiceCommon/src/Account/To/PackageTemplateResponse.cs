/*
 * Wraps a PackageTemplateContract so it reads from and writes to JSON under the key
 * "packageTemplate".
 */
using Newtonsoft.Json;
using Garletor.BestMatchService.Common.Subscription;

namespace Garletor.BestMatchService.Common.Account.To
{
    public class PackageTemplateResponse
    {
        [JsonProperty(PropertyName = "packageTemplate")]
        public PackageTemplateContract PackageTemplate { get; set; }
    }
}
