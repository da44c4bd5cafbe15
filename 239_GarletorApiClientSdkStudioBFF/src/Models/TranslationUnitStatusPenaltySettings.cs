using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
  /// <summary>
  /// Each penalty is a non-nullable int, so any value not set is serialized as 0 instead of being
  /// omitted; NullValueHandling.Ignore has no effect on these fields.
  /// </summary>
  public class TranslationUnitStatusPenaltySettings
  {
    /// <summary>
    /// Penalty value for translated translation units.
    /// </summary>
    [JsonProperty(PropertyName = "translated", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int Translated { get; set; }
    /// <summary>
    /// Penalty value for not translated translation units.
    /// </summary>
    [JsonProperty(PropertyName = "notTranslated", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int NotTranslated { get; set; }
    /// <summary>
    /// Penalty value for translated rejected translation units.
    /// </summary>
    [JsonProperty(PropertyName = "rejectedTranslation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int RejectedTranslation { get; set; }
    /// <summary>
    /// Penalty value for translated draft translation units.
    /// </summary>
    [JsonProperty(PropertyName = "draft", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int Draft { get; set; }
    /// <summary>
    /// Penalty value for translated rejected signed off translation units.
    /// </summary>
    [JsonProperty(PropertyName = "rejectedSignOff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int RejectedSignOff { get; set; }
    /// <summary>
    /// Penalty value for approved translation units.
    /// </summary>
    [JsonProperty(PropertyName = "approvedTranslation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int ApprovedTranslation { get; set; }
    /// <summary>
    /// Penalty value for translated signed off translation units.
    /// </summary>
    [JsonProperty(PropertyName = "approvedSignOff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int ApprovedSignOff { get; set; }
  }
}
