/*
 * Serves previews for this filter by handing settings setup, settings saving, annotation, file
 * transformation and the target generator to a DOCX preview component it owns. Only the component
 * ID and builder ID are its own. DocFilterComponentBuilder creates it on request.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Doc
{
	internal class DocFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
	{
		/// <summary>
		/// DocFilterComponentBuilder compares against this to decide whether to build this
		/// component.
		/// </summary>
		internal const string Id = "DocFileTypePreviewComponent";

		/// <summary>
		/// Each instance owns a separate DOCX component, so settings loaded through
		/// InitializeSettings on one instance do not reach another.
		/// </summary>
		private readonly DocxFileTypePreviewComponent _implementation = new DocxFileTypePreviewComponent();
		
		public override string FileTypePreviewComponentId
		{
			get { return Id; }
		}

		public override string ComponentBuilderId
		{
			// Same text as DocFilterConstants.FileTypeDefinitionId and the definition ID set in
			// DocFilterComponentBuilder.BuildFileTypeInformation.
			get { return "DOC v 2.0.0.0"; }
		}

		public override GeneratorId TargetGeneratorId
		{
			get { return _implementation.TargetGeneratorId; }
		}


		public override void InitializeSettings(Core.Settings.Implementation.Json.JsonSettingsBundle bundle, string fileTypeSettingsGroupId, string previewSettingsGroupId)
		{
			_implementation.InitializeSettings(bundle, fileTypeSettingsGroupId, previewSettingsGroupId);
		}

		public override void SaveSettingsToBundle(Core.Settings.Implementation.Json.JsonSettingsBundle bundle, string settingsGroupId)
		{
			_implementation.SaveSettingsToBundle(bundle, settingsGroupId);
		}

		public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
		{
			return _implementation.GetAnnotator();
		}

		public override void Transform(string inputFilePath, string outputFilePath)
		{
			_implementation.Transform(inputFilePath, outputFilePath);
		}
	}
}
