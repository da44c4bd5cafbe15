/*
 * Produces HTML previews of Excel files in one step, with no intermediate file, because
 * XlsxToHtmlConverter writes straight to the output path. InitializeSettings loads
 * _commonSettings, and Transform passes its ExtractCommentsForTranslation value to the converter,
 * so settings belong before Transform. Annotate runs a fresh XlsxBcmSegmentAnnotator on each call.
 */
using Garletor.Core.Settings.Implementation.Json;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html.Annotation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice
{
    public class XlsxFileTypePreviewComponent : PreviewCommon.ImplementationHelpers.AbstractFileTypePreviewComponent
    {        
        internal new const string Id = "XlsxFileTypePreviewComponent";
        public override string FileTypePreviewComponentId => Id;

        public override string ComponentBuilderId => "SpreadsheetML v. 1";
        private readonly CommonSettings _commonSettings = new CommonSettings();
        public override Framework.IntegrationApi.GeneratorId TargetGeneratorId =>
            new Framework.IntegrationApi.GeneratorId("BcmPreview");


        public override void InitializeSettings(JsonSettingsBundle bundle, string fileTypeSettingsGroupId,
            string previewSettingsGroupId)
        {
            // A null bundle or group id restores defaults, which also clears values read by an
            // earlier call. previewSettingsGroupId is ignored.
            if (bundle == null || fileTypeSettingsGroupId == null)
            {
                _commonSettings.ResetToDefaults();
                return;
            }

            _commonSettings.PopulateFromSettingsBundle(bundle, fileTypeSettingsGroupId);
        }

        public override void Annotate(Garletor.Core.Bcm.BcmModel.Document bcm)
        {
            var segmentAnnotator = new XlsxBcmSegmentAnnotator();
            segmentAnnotator.Annotate(bcm);
        }

        public override void Transform(string inputFilePath, string outputFilePath)
        {
            // When ExtractCommentsForTranslation is true, the converter receives true, so whether
            // cell comments appear in the preview follows the translation setting.
            XlsxToHtmlConverter.Convert(inputFilePath, outputFilePath, _commonSettings.ExtractCommentsForTranslation);            
        }
    }    
}
