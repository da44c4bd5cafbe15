/*
 * Wraps one package template so that it is read from and written to JSON under the key
 * packageTemplate.
 */
using Newtonsoft.Json;
using Garletor.BestMatchService.Contracts.Subscription;

namespace Garletor.BestMatchService.Contracts.Account.To
{
    public class PackageTemplateResponse
    {
        [JsonProperty(PropertyName = "packageTemplate")]
        public PackageTemplateContract PackageTemplate { get; set; }
    }
}
