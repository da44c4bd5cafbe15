using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
  /// <summary>
  /// Both maps are keyed by string; null maps are left out of the JSON because of
  /// NullValueHandling.Ignore.
  /// </summary>
  public class TqeSettings
  {
    /// <summary>
    /// Mapping from providers to colors and labels
    /// </summary>
    [JsonProperty(PropertyName = "providers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public Dictionary<string, List<ColorLabel>> Providers { get; set; }

    /// <summary>
    /// Is a specific repository tqe settings locked from sub repositories
    /// </summary>
    [JsonProperty(PropertyName = "locked", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public Dictionary<string, bool> Locked { get; set; }
  }
}
