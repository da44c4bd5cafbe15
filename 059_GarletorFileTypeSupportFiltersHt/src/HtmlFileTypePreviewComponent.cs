/*
 * Exposes the HTML filter's preview component: it reads and writes a
 * DependencyFilesOnlyPreviewSettings in a JSON settings bundle, returns the segment annotator, and
 * passes generated files to PreviewHtmlTransformer along with those settings. InitializeSettings
 * should run before SaveSettingsToBundle, because it stores the file type id that picks the
 * "_PreviewTypes" group; without it, the preview type id is used as the group name. Transform uses
 * whatever settings were last read, or the defaults (empty output path, no archive) if none were.
 */
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Settings.Implementation.Json;
using Garletor.FileTypeSupport.Filters.Html.Preview.Html;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;

namespace Garletor.FileTypeSupport.Filters.Html
{
  public class HtmlFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
  {
    private readonly DependencyFilesOnlyPreviewSettings _previewSettings;
    /// <summary>
    /// Set only by InitializeSettings and stays null until that call.
    /// </summary>
    private string _fileTypeId;

    internal const string Id = "HtmlFileTypePreviewComponent";

    public HtmlFileTypePreviewComponent()
    {
      _previewSettings = new DependencyFilesOnlyPreviewSettings();
    }

    public override string FileTypePreviewComponentId
    {
      get { return Id; }
    }

    public override Garletor.FileTypeSupport.Framework.IntegrationApi.GeneratorId TargetGeneratorId
    {
      get { return new Garletor.FileTypeSupport.Framework.IntegrationApi.GeneratorId("BcmPreview"); }
    }

    public override void InitializeSettings(JsonSettingsBundle bundle, string fileTypeId, string previewTypeId)
    {
      _fileTypeId = fileTypeId;
      var previewSettingsGroup = bundle.GetSettingsGroup(fileTypeId + "_PreviewTypes");
      // A null or unknown preview type leaves the current settings unchanged: the constructor
      // defaults, unless an earlier call read other values.
      if (previewTypeId == null || !previewSettingsGroup.ContainsSetting(previewTypeId))
      {
        return;
      }
      var allPreviewSettings = previewSettingsGroup.GetSetting<JObject>(previewTypeId);
      _previewSettings.ReadFrom(allPreviewSettings.Value);
    }

    public override void SaveSettingsToBundle(JsonSettingsBundle bundle, string previewTypeId)
    {
      if (previewTypeId == null)
      {
        return;
      }
      // Writes to the same group that InitializeSettings reads from, named fileTypeId + "_PreviewTypes".
      var allPreviewSettings = bundle.GetSettingsGroup(_fileTypeId != null ? _fileTypeId + "_PreviewTypes" : previewTypeId).GetSetting<JObject>(previewTypeId);
      // A setting with no value yet gets a new empty object, so SaveTo always has a JObject to
      // write into.
      if (allPreviewSettings.Value == null)
      {
        allPreviewSettings.Value = new JObject();
      }
      _previewSettings.SaveTo(allPreviewSettings.Value);
    }

    public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
    {
      return new HtmlBcmSegmentAnnotator();
    }

    public override void Transform(string inputFilePath, string outputFilePath)
    {
      var transformer = new PreviewHtmlTransformer();
      transformer.Transform(inputFilePath, outputFilePath, _previewSettings);
    }
  }
}
