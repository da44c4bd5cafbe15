using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
  /// <summary>
  /// Both members are nullable, so leaving either unset omits it from the JSON rather than sending
  /// a default.
  /// </summary>
  public class UpdateTmSettings
  {
     /// <summary>
    /// Gets or sets the list of enabled confirmation levels used when updating the translation memory
    /// </summary>
    [JsonProperty(PropertyName = "confirmationLevels", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ConfirmationLevel[] ConfirmationLevels { get; set; }

    /// <summary>
    /// The update mode for existing translation memory entries.
    /// </summary>
    [JsonProperty(PropertyName = "existingTUsUpdateMode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public TranslationUnitUpdateMode? ExistingTUsUpdateMode { get; set; }
  }
}
