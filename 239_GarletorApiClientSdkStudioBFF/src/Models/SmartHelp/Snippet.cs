using System.Diagnostics.CodeAnalysis;

namespace Garletor.ApiClientSdk.StudioBFF.Models.SmartHelp

{
  /// <summary>
  /// Snippet
  /// </summary>
  public class Snippet
  {
    /// <summary>
    /// Name
    /// </summary>
    public string Name { get; set; } = default!;

    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; set; } = default!;

    /// <summary>
    /// Knowledge base file name
    /// </summary>
    public string KbFilename { get; set; } = default!;

    /// <summary>
    /// Original file name
    /// </summary>
    public string OrigFilename { get; set; }= default!;

    /// <summary>
    /// Read more link
    /// </summary>
    public string ReadmoreLink { get; set; } = default!;

    /// <summary>
    /// Read more title
    /// </summary>
    public string ReadmoreTitle { get; set; } = default!;

    /// <summary>
    /// Content
    /// </summary>
    public string Content { get; set; } = default!;

    /// <summary>
    /// Original HTML
    /// </summary>
    public string OrigHtml { get; set; } = default!;
  }
}
