using System.Diagnostics.CodeAnalysis;

namespace Garletor.ApiClientSdk.StudioBFF.Models.SmartHelp
{
  /// <summary>
  /// Parameters
  /// </summary>
  public class Parameters
  {
    /// <summary>
    /// Description
    /// </summary>
    public string? Description { get; set; }
  }
}
