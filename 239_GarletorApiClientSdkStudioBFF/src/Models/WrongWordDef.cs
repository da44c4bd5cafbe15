/*
 * Holds one wrong-word rule for Newtonsoft.Json, with every field an optional string left out when
 * null.
 */
using System;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
  public class WrongWordDef 
  {
    /// <summary>
    /// WrongForm and CorrectForm are marked obsolete, so code that uses them gets the "Please use
    /// other fields instead" warning, yet the serializer still reads and writes their keys.
    /// </summary>
    [Obsolete("Please use other fields instead")]
    [JsonProperty(PropertyName = "wrongForm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string WrongForm { get; set; }
    [Obsolete("Please use other fields instead")]
    [JsonProperty(PropertyName = "correctForm", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string CorrectForm { get; set; }
    [JsonProperty(PropertyName = "wrongWord", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string WrongWord { get; set; }
    /// <summary>
    /// _WrongWord maps to its own key, distinct from wrongWord, so both can appear in one JSON
    /// object and are filled independently.
    /// </summary>
    [JsonProperty(PropertyName = "_WrongWord", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string _WrongWord { get; set; }
    [JsonProperty(PropertyName = "correctWord", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string CorrectWord { get; set; }
    [JsonProperty(PropertyName = "_CorrectWord", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string _CorrectWord { get; set; }
  }
}
