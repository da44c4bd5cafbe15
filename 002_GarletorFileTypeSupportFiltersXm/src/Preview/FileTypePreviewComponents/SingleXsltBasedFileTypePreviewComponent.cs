/*
 * Preview component that keeps one SingleXsltBasedPreviewSettings instance for its lifetime. It
 * loads that instance from a JSON settings bundle, saves it back, and passes it to
 * XsltPreviewHtmlTransformer when transforming a file. InitializeSettings records the file type id
 * that SaveSettingsToBundle later uses to choose the group name, so calling it first makes load
 * and save use the same group. Segments are annotated by a new SimpleXmlBcmAnnotator.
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
	///<summary>Inspired by Okapi's XML File Preview.
	///Mine differs in having the annotator component separate (and being written in C# and executable in .NET Core).</summary>
	internal class SingleXsltBasedFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
	{
		internal const string Id = "SingleXsltBasedFileTypePreviewComponent";
		private readonly SingleXsltBasedPreviewSettings _previewSettings;
		private string _fileTypeId;
		public override string FileTypePreviewComponentId => Id;
		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");

		public SingleXsltBasedFileTypePreviewComponent() : base()
		{
			_previewSettings = new SingleXsltBasedPreviewSettings();
		}

		public override void InitializeSettings(JsonSettingsBundle bundle, string fileTypeId, string previewTypeId)
		{
			_fileTypeId = fileTypeId;
			var previewTypesGroup = bundle.GetSettingsGroup(fileTypeId + "_PreviewTypes");
			// With a null preview type id, or one the group lacks, nothing is read and the
			// settings keep their current values.
			if (previewTypeId == null || !previewTypesGroup.ContainsSetting(previewTypeId))
			{
				return;
			}
			var previewType = previewTypesGroup.GetSetting<JObject>(previewTypeId).Value;
			_previewSettings.ReadFrom(previewType);
		}

		/// <summary>
		/// Writes to the same "_PreviewTypes" group that InitializeSettings reads from, using the
		/// file type given there.
		/// </summary>
		public override void SaveSettingsToBundle(JsonSettingsBundle bundle, string previewTypeId)
		{
			if (previewTypeId == null)
			{
				return;
			}
			// If InitializeSettings was never called, _fileTypeId is null and the preview type id
			// itself becomes the group name. For example, id "p1" then writes to group "p1", not
			// "<fileTypeId>_PreviewTypes".
			var groupName = _fileTypeId != null ? _fileTypeId + "_PreviewTypes" : previewTypeId;
			var previewTypeSetting = bundle.GetSettingsGroup(groupName).GetSetting<JObject>(previewTypeId);
			// A missing value is replaced by a fresh JObject so SaveTo has an object to write
			// into.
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
