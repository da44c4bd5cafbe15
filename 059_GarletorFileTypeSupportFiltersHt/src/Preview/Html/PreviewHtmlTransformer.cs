/*
 * Builds the final preview from the generator's HTML. It creates a unique temporary folder and
 * unpacks the optional dependency archive into it. If that leaves any files, it writes the tweaked
 * page under the configured relative folder, adds a manifest, and zips the whole folder to the
 * output path. Otherwise the tweaked page alone is written straight to the output path. The
 * temporary folder is deleted in every case, even when a step throws.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.Html.Preview.Html
{
  public class PreviewHtmlTransformer
  {
    /// <summary>
    /// Post-processes the output of the HTML file generator.
    /// </summary>
    public void Transform(string inputPath, string outputPath, DependencyFilesOnlyPreviewSettings settings)
    {
      var tempDirectory = Path.Combine(Path.GetTempPath(), "html_preview_" + Guid.NewGuid());
      Directory.CreateDirectory(tempDirectory);
      // Splits on both separator kinds, so "site/pages" maps to temp\site\pages. An empty path
      // gives [""], and combining with "" leaves the temporary folder itself.
      string outputDirectory = Path.Combine(tempDirectory, Path.Combine((settings.OutputRelativePath ?? "").Split('/', '\\')));
      var outputFileInTemp = Path.Combine(outputDirectory, "preview_" + Guid.NewGuid() + ".html");
      if (!string.IsNullOrEmpty(settings.FilePath))
      {
        var fileArchiver = new FastZip { CreateEmptyDirectories = true };
        fileArchiver.ExtractZip(settings.FilePath, tempDirectory, null);
      }

      TweakAndCleanup(inputPath, tempDirectory, outputFileInTemp, outputPath);
    }

    private void TweakAndCleanup(string inputPath, string tempDirectory,
      string outputFileInTemp, string outputPath)
    {
      try
      {
        var inputContent = CommonPreviewTransformationParts.GetContentWithAnnotationUnescaped(inputPath);
        // Counted before the page is written, so a non-zero count means the archive supplied
        // files.
        if (DirectoryHelpers.GetAllFilesRecursively(tempDirectory).Count > 0)
        {
          CommonPreviewTransformationParts.ModifyPreviewHtml(inputContent, outputFileInTemp);
          CommonPreviewTransformationParts.WritePreviewZipManifestFile(tempDirectory, outputFileInTemp);

          DirectoryHelpers.Zip(tempDirectory, outputPath);
        }
        else
        {
          CommonPreviewTransformationParts.ModifyPreviewHtml(inputContent, outputPath);
        }
      }
      finally
      {
        // Deletes recursively, including any extracted files and the written page.
        Directory.Delete(tempDirectory, true);
      }
    }
  }
}
