/*
 * Builds HTML previews of PowerPoint files and annotates their segments. Transform reads only the
 * ProcessNotes setting. InitializeSettings fills _commonSettings, which Transform later reads, so
 * settings belong before Transform; otherwise whatever values the CommonSettings constructor
 * leaves are used. Transform converts to an intermediate HTML file, has PptxPreviewHtmlTweaker
 * rewrite it into the output, and then deletes the intermediate file.
 */
using Garletor.Core.Settings.Implementation.Json;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.Html;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings;
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice
{
	public class PptxFileTypePreviewComponent : PreviewCommon.ImplementationHelpers.AbstractFileTypePreviewComponent
	{
        internal new const string Id = "PptxFileTypePreviewComponent";
        public override string FileTypePreviewComponentId => Id;
		public override string ComponentBuilderId => "PresentationML v. 1";
        private readonly CommonSettings _commonSettings = new CommonSettings();
		public override Framework.IntegrationApi.GeneratorId TargetGeneratorId =>
			new Framework.IntegrationApi.GeneratorId("BcmPreview");

		public override void InitializeSettings(JsonSettingsBundle bundle, string fileTypeSettingsGroupId,
			string previewSettingsGroupId)
		{
			// A missing bundle or group id resets to defaults instead of reading, so a later call
			// with nulls also discards settings from an earlier call. previewSettingsGroupId is
			// never read.
			if (bundle == null || fileTypeSettingsGroupId == null)
			{
				_commonSettings.ResetToDefaults();
				return;
			}

			_commonSettings.PopulateFromSettingsBundle(bundle, fileTypeSettingsGroupId);
		}

		/// <summary>
		/// Creates a fresh PptxBcmSegmentAnnotator for each call, the same type that GetAnnotator
		/// returns.
		/// </summary>
		public override void Annotate(Garletor.Core.Bcm.BcmModel.Document bcm)
		{
			var pptxSegmentAnnotator = new Preview.PowerPoint.Html.Annotation.PptxBcmSegmentAnnotator();
			pptxSegmentAnnotator.Annotate(bcm);
		}

		/// <summary>
		/// The annotator <see cref="Annotate"/> runs, for the components that hand on to this one
		/// (the PPT file type's).
		/// </summary>
		public PreviewCommon.IPartialBcmBasedSegmentAnnotator GetAnnotator()
		{
			return new Preview.PowerPoint.Html.Annotation.PptxBcmSegmentAnnotator();
		}

		public override void Transform(string inputFilePath, string outputFilePath)
		{
			// Example: slides.pptx gives slides.pptx.TempOut.html in the same folder as the input.
			var tempOutputFilePath = inputFilePath + ".TempOut.html";

			// converts the input file to HTML
			PptxToHtmlConverter.Convert(inputFilePath, tempOutputFilePath, _commonSettings.ProcessNotes);

			// converts the HTML to whatever the preview needs
            var converter = new Preview.PowerPoint.Html.PptxPreviewHtmlTweaker();
            converter.AlterHtmlDataObjModel(tempOutputFilePath, outputFilePath);

			// Cleanup is best effort: the output already exists, so a failed delete is swallowed.
			try
			{
				File.Delete(tempOutputFilePath);
			}
			catch (Exception)
			{
				// ignore any and all delete file exceptions
			}
		}
	}
}
