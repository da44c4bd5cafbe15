/*
 * Reply to Delete. Success is nullable, so a missing or null "success" field leaves it null
 * instead of false.
 */
using Newtonsoft.Json;
using System;
using Unit = System.ValueTuple;

namespace Garletor.ApiClientSdk.StudioKeyManagement.Models
{
  public class GenericResponse
  {
    [JsonProperty("success", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? Success { get; set; }
  }
}
