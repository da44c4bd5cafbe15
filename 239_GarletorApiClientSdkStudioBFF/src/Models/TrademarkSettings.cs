using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
  /// <summary>
  /// Non-nullable bool and enum are always written, so an unset instance sends false and the enum's
  /// default value.
  /// </summary>
  public class TrademarkSettings
  {
    /// <summary>
    /// Marks the enablement of trademark invalidation.
    /// </summary>
    [JsonProperty(PropertyName = "checkTrademarks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool CheckTrademarks { get; set; }
    /// <summary>
    /// The severity of the trademark invalidations.
    /// </summary>    
    [JsonProperty(PropertyName = "checkTradeMarksSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public Severity CheckTradeMarksSeverity { get; set; }
    /// <summary>
    /// A list of trademarks to used as invalidation triggers.
    /// </summary>    
    [JsonProperty(PropertyName = "trademarksSymbols", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public List<string> TrademarksSymbols { get; set; }
  }
}
