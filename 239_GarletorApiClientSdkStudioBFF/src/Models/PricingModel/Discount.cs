/*
 * Carries one discount of a pricing model for Newtonsoft.Json; each property is optional and is
 * skipped when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.PricingModel
{
  public class Discount 
  {
    #region Properties

    [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Name { get; set; }
    /// <summary>
    /// Type and ValueType are plain strings rather than enums, so any text in the JSON is accepted
    /// without checking.
    /// </summary>
    [JsonProperty(PropertyName = "type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Type { get; set; }
    [JsonProperty(PropertyName = "value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public double? Value { get; set; }
    [JsonProperty(PropertyName = "valueType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string ValueType { get; set; }

    #endregion
  }
}
