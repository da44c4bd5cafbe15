/*
 * Holds one additional cost line of a pricing model as Newtonsoft.Json reads and writes it. Every
 * property is nullable, not required and skips nulls, so a missing or null JSON value leaves the
 * property null and a null property is left out of the output. The five enum-typed properties
 * carry StringEnumConverter, so they travel as member names rather than numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Garletor.ApiClientSdk.StudioBFF.Models.PricingModel
{
  public class AdditionalCost
  {
    #region Properties

    [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Name { get; set; }
    [JsonProperty(PropertyName = "type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    [JsonConverter(typeof(StringEnumConverter))]
    public AdditionalCostType? Type { get; set; }
    [JsonProperty(PropertyName = "index", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? Index { get; set; }
    [JsonProperty(PropertyName = "costPerUnit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public double? CostPerUnit { get; set; }
    [JsonProperty(PropertyName = "unitCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public double? UnitCount { get; set; }
    [JsonProperty(PropertyName = "volumeUnitType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    [JsonConverter(typeof(StringEnumConverter))]
    public UnitType? VolumeUnitType { get; set; }
    [JsonProperty(PropertyName = "operand", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public double? Operand { get; set; }
    /// <summary>
    /// The C# name CostType differs from its JSON key conditionalCostType, so anything that maps
    /// fields by name must use the key shown here.
    /// </summary>
    [JsonProperty(PropertyName = "conditionalCostType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    [JsonConverter(typeof(StringEnumConverter))]
    public ConditionalCostType? CostType { get; set; }
    [JsonProperty(PropertyName = "costOperator", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    [JsonConverter(typeof(StringEnumConverter))]
    public CostOperator? CostOperator { get; set; }
    [JsonProperty(PropertyName = "costVariable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    [JsonConverter(typeof(StringEnumConverter))]
    public CostVariable? CostVariable { get; set; }
    /// <summary>
    /// UserInputUnitType is a plain string with no converter, unlike VolumeUnitType, so its text is
    /// passed through unchanged.
    /// </summary>
    [JsonProperty(PropertyName = "userInputUnitType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string UserInputUnitType { get; set; }

    #endregion
  }
}
