using System.Diagnostics.CodeAnalysis;

namespace Garletor.ApiClientSdk.StudioBFF.Models.SmartHelp

{
  /// <summary>
  /// SuggestedAction
  /// </summary>
  public class SuggestedAction
  {
    /// <summary>
    /// Action to be executed by the client
    /// </summary>
    public string Action { get; set; }= default!;

    /// <summary>
    /// Is confirmation from user is required before executing action
    /// </summary>
    public bool AskForConfirmation { get; set; }

    /// <summary>
    /// Parameters
    /// </summary>
    public Parameters? Parameters { get; set; }
  }
}
