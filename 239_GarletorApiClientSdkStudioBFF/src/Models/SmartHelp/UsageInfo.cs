namespace Garletor.ApiClientSdk.StudioBFF.Models.SmartHelp
{
  /// <summary>
  /// UsageInfo
  /// </summary>
  public class UsageInfo
  {
    /// <summary>
    /// Total tokens used in the request
    /// </summary>
    public int TotalTokens { get; set; } = default!;

    /// <summary>
    /// Prompt tokens used in the request
    /// </summary>
    public int PromptTokens { get; set; } = default!;

    /// <summary>
    /// Completion tokens used in the request
    /// </summary>
    public int CompletionTokens { get; set; } = default!;

    /// <summary>
    /// Cost in USD
    /// </summary>
    public decimal CostUsd { get; set; }

    /// <summary>
    /// Is the response cached
    /// </summary>
    public bool IsCached { get; set; }
  }
}
