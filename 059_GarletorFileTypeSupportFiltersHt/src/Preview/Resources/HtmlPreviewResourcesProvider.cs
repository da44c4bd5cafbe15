using System;
using System.IO;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.Html.Preview.Resources
{
  /// <summary>
  /// Used for grabbing embedded resources which are used for post-processing the HTML preview content.
  /// </summary>
  public static class HtmlPreviewResourcesProvider
  {
    private const string ResourceNamespace = "Garletor.FileTypeSupport.Filters.Html.Preview.Resources";
    private const string ScriptFileResourceName = ResourceNamespace + ".scripts.js";
    private const string StyleFileResourceName = ResourceNamespace + ".styles.css";

    /// <summary>
    /// Gets the embedded JavaScript.
    /// </summary>
    /// <returns>Content of the script embedded into the HTML preview assembly.</returns>
    public static string GetScript()
    {
      return ReadEmbeddedFileContent(ScriptFileResourceName);
    }

    /// <summary>
    /// Gets the embedded css file.
    /// </summary>
    /// <returns>Content of the style sheet embedded into the HTML preview assembly.</returns>
    public static string GetCss()
    {
      return ReadEmbeddedFileContent(StyleFileResourceName);
    }

    private static string ReadEmbeddedFileContent(string embeddedResName)
    {
      // The lookup is case-sensitive on the full manifest name, so the namespace constant must
      // match the assembly's default namespace and folder path.
      var resourceName = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResName);
      if (resourceName == null)
      {
        // Fails loudly, because a preview without its script or styles would not work.
        throw new ArgumentException("Embedded resource not found.", nameof(embeddedResName));
      }

      using (var sr = new StreamReader(resourceName))
      {
        return sr.ReadToEnd();
      }
    }
  }
}
