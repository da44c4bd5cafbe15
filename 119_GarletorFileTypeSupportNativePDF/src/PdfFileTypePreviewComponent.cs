using Garletor.FileTypeSupport.Filters.MicrosoftOffice;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Native.PDF
{
	/// <summary>
	/// Preview component implementation. All work is delegated to the Word (DOCX) preview component.
	/// </summary>
	internal class PdfFileTypePreviewComponent : IFileTypePreviewComponent
	{
		/// <summary>
		/// Fixed id returned as FileTypePreviewComponentId; changing it breaks lookups by this id.
		/// </summary>
		internal const string Id = "PdfFileTypePreviewComponent";

		/// <summary>
		/// Created with the component and held for its lifetime, so settings loaded by
		/// InitializeSettings are the ones Annotate and Transform later use.
		/// </summary>
		private readonly DocxFileTypePreviewComponent _implementation = new DocxFileTypePreviewComponent();

		public string FileTypePreviewComponentId
		{
			get { return Id; }
		}

		public string ComponentBuilderId
		{
			// Ties this preview to the PDF file type by its file type id, so the id string must
			// stay equal to Constants.FileTypeId.
			get { return Constants.FileTypeId; }
		}

		public GeneratorId TargetGeneratorId
		{
			// Reports the Word preview's generator, since the output Transform produces comes from
			// that component.
			get { return _implementation.TargetGeneratorId; }
		}

		public void InitializeSettings(Core.Settings.Implementation.Json.JsonSettingsBundle bundle, 
			string fileTypeSettingsGroupId, string previewSettingsGroupId)
		{
			_implementation.InitializeSettings(bundle,fileTypeSettingsGroupId, previewSettingsGroupId);
		}

		public void SaveSettingsToBundle(Core.Settings.Implementation.Json.JsonSettingsBundle bundle, string settingsGroupId)
		{
			_implementation.SaveSettingsToBundle(bundle, settingsGroupId);
		}
		
		/// <summary>
		/// Annotates the BCM document object model used for the preview.
		/// </summary>
		/// <param name="bcm">The BCM to annotate</param>
		public void Annotate(Core.Bcm.BcmModel.Document bcm)
		{
			_implementation.Annotate(bcm);
		}
		
		/// <summary>
		/// Transform the input file into the output file. 
		/// </summary>
		/// <param name="inputFilePath">The input bilingual file</param>
		/// <param name="outputFilePath">The output, built on the input file</param>
		public void Transform(string inputFilePath, string outputFilePath)
		{
			_implementation.Transform(inputFilePath,outputFilePath);
		}
	}
}
