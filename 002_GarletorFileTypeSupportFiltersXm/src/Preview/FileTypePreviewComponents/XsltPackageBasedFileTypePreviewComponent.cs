/*
 * Preview component that holds one XsltPackageBasedPreviewSettings instance, reads it from a JSON
 * bundle and writes it back. The same instance is passed to XsltPreviewHtmlTransformer for each
 * transform. InitializeSettings stores the file type id that SaveSettingsToBundle later uses for
 * the group name. Without that call, saving falls back to a group named after the preview type id.
 * Segments get a new SimpleXmlBcmAnnotator.
 */
using Newtonsoft.Json.Linq;
using Garletor.Core.Settings.Implementation.Json;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Xml.Preview.Common;
using Garletor.FileTypeSupport.Filters.Xml.Preview.XsltPreview;
using Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.XsltPreview.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.FileTypePreviewComponents
{
	internal class XsltPackageBasedFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
	{
		internal const string Id = "XsltPackageBasedFileTypePreviewComponent";
		private readonly XsltPackageBasedPreviewSettings _previewSettings;
		private string _fileTypeId;
		public override string FileTypePreviewComponentId => Id;
		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");

		public XsltPackageBasedFileTypePreviewComponent() : base()
		{
			_previewSettings = new XsltPackageBasedPreviewSettings();
		}

		public override void InitializeSettings(JsonSettingsBundle bundle, string fileTypeId, string previewTypeId)
		{
			_fileTypeId = fileTypeId;
			var previewTypesGroup = bundle.GetSettingsGroup(fileTypeId + "_PreviewTypes");
			// A null id, or one absent from the group, leaves the settings unchanged and only the
			// file type id is recorded.
			if (previewTypeId == null || !previewTypesGroup.ContainsSetting(previewTypeId))
			{
				return;
			}
			var previewType = previewTypesGroup.GetSetting<JObject>(previewTypeId).Value;
			_previewSettings.ReadFrom(previewType);
		}

		public override void SaveSettingsToBundle(JsonSettingsBundle bundle, string previewTypeId)
		{
			if (previewTypeId == null)
			{
				return;
			}
			// The save uses the same "_PreviewTypes" group that InitializeSettings reads.
			var groupName = _fileTypeId != null ? _fileTypeId + "_PreviewTypes" : previewTypeId;
			var previewTypeSetting = bundle.GetSettingsGroup(groupName).GetSetting<JObject>(previewTypeId);
			// When the setting has no value yet, an empty JObject is created for SaveTo to fill.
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
			new XsltPreviewHtmlTransformer().Transform(inputFilePath, outputFilePath, _previewSettings);
		}
	}
}
