using Newtonsoft.Json.Linq;
using Garletor.Core.Settings.Implementation.Json;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Xml.Preview.Common;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.SpecificBuiltInPreviews
{
	/// <summary>
	/// A preview of file types whose documents are HTML already (no style sheet turns them into
	/// it): the annotated document is the page, with the files of an optional dependency archive
	/// beside it. A file type's component gives only its id.
	/// </summary>
	internal abstract class FileTypePreviewComponentWithNoXsltBase : AbstractFileTypePreviewComponentForSerializedBcm
	{
		private readonly DependencyFilesOnlyPreviewSettings _previewSettings = new DependencyFilesOnlyPreviewSettings();
		private string _fileTypeId;

		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");

		/// <summary>
		/// Reads the preview type from the group named after the file type; a null or unknown
		/// preview type keeps the current settings.
		/// </summary>
		public override void InitializeSettings(JsonSettingsBundle bundle, string fileTypeId, string previewTypeId)
		{
			_fileTypeId = fileTypeId;
			var previewTypesGroup = bundle.GetSettingsGroup(fileTypeId + "_PreviewTypes");
			if (previewTypeId == null || !previewTypesGroup.ContainsSetting(previewTypeId))
			{
				return;
			}
			_previewSettings.ReadFrom(previewTypesGroup.GetSetting<JObject>(previewTypeId).Value);
		}

		public override void SaveSettingsToBundle(JsonSettingsBundle bundle, string previewTypeId)
		{
			if (previewTypeId == null)
			{
				return;
			}
			var groupName = _fileTypeId != null ? _fileTypeId + "_PreviewTypes" : previewTypeId;
			var previewTypeSetting = bundle.GetSettingsGroup(groupName).GetSetting<JObject>(previewTypeId);
			if (previewTypeSetting.Value == null)
			{
				previewTypeSetting.Value = new JObject();
			}
			_previewSettings.SaveTo(previewTypeSetting.Value);
		}

		public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
		{
			return new SimpleXmlBcmAnnotator();
		}

		public override void Transform(string inputFilePath, string outputFilePath)
		{
			new PreviewHtmlTransformerWithNoXslt().Transform(inputFilePath, outputFilePath, _previewSettings);
		}
	}
}
