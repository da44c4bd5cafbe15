/*
 * Holds the two values of a dependency-files preview: the output folder, relative to the extracted
 * files, and the path of a dependency archive. Both are mapped to and from the JSON shape
 * {"commonSettings":{"outputRelativePath":...},"files":{"dependencyFileArchive":...}}. ReadFrom
 * resets first, so a missing key, or a section that is not an object, leaves that value at its
 * default: an empty path or a null archive.
 */
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.Html.Preview.Html
{
  public class DependencyFilesOnlyPreviewSettings
  {
    private const string CommonSettingsKey = "commonSettings";
    private const string FilesKey = "files";
    private const string OutputRelativePathKey = "outputRelativePath";
    private const string DependencyFileArchiveKey = "dependencyFileArchive";

    public string OutputRelativePath { get; set; }

    public string FilePath { get; set; }

    public DependencyFilesOnlyPreviewSettings()
    {
      ResetToDefaults();
    }

    public void ResetToDefaults()
    {
      OutputRelativePath = "";
      FilePath = null;
    }

    public void ReadFrom(JObject previewType)
    {
      ResetToDefaults();
      if (previewType.TryGetValue(CommonSettingsKey, out var commonSettings))
      {
        if (commonSettings is JObject commonSettingsObject
            && commonSettingsObject.TryGetValue(OutputRelativePathKey, out var outputRelativePathValue))
        {
            // Value<string> converts the JSON token, and a JSON null token yields null.
            OutputRelativePath = outputRelativePathValue.Value<string>();
        }
      }
      if (previewType.TryGetValue(FilesKey, out var itemFiles))
      {
        if (itemFiles is JObject filesObject
            && filesObject.TryGetValue(DependencyFileArchiveKey, out var filePathValue))
        {

            FilePath = filePathValue.Value<string>();
        }
      }
    }

    /// <summary>
    /// Replaces both sections whole, so any other keys inside them are dropped. A null FilePath is
    /// written as a JSON null.
    /// </summary>
    public void SaveTo(JObject previewType)
    {
      var commonSettings = new JObject
                             {
                               { OutputRelativePathKey, OutputRelativePath }
                             };
      if (previewType.ContainsKey(CommonSettingsKey))
      {
        previewType[CommonSettingsKey] = commonSettings;
      }
      else
      {
        previewType.Add(CommonSettingsKey, commonSettings);
      }

      var itemFiles = new JObject
                        {
                          { DependencyFileArchiveKey, FilePath }
                        };
      if (previewType.ContainsKey(FilesKey))
      {
        previewType[FilesKey] = itemFiles;
        return;
      }

      previewType.Add(FilesKey, itemFiles);
    }
  }
}
