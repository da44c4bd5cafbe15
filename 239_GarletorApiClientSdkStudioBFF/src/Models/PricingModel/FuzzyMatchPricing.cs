/*
 * Pairs a nullable price with a Category for Newtonsoft.Json; a null Price is left out of the
 * output, and an absent price stays null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.PricingModel
{
  public class FuzzyMatchPricing 
  {
    #region Properties

    [JsonProperty(PropertyName = "price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public double? Price { get; set; }
    [JsonProperty(PropertyName = "category", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public FuzzyMatchCategory Category { get; set; }

    #endregion

  }
}
