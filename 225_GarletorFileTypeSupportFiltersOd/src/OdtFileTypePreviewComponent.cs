/*
 * Supplies the text-document preview component. Annotate runs a new OdtBcmSegmentAnnotator over
 * the BCM document. Transform builds the preview in two steps: it converts the input to an
 * intermediate HTML file, then hands that file to OdtHtmlPreviewTweaker, which writes the final
 * output. The class keeps no fields, so each call creates what it needs.
 */
using System;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Odf.Preview.Odt.Annotation;
using Garletor.FileTypeSupport.Filters.Odf.Preview.Odt;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Odf
{
    internal class OdtFileTypePreviewComponent : AbstractFileTypePreviewComponent
    {
        #region AbstractFileTypePreviewComponent Implementation

        internal const string Id = "OdtFileTypePreviewComponent";

        public override string FileTypePreviewComponentId /* Should = OdtFileTypePreviewComponent.Id */
        {
            get { return Id; }
        }

        public override string ComponentBuilderId
        {
            get { return "Odt 1.0.0.0"; }
        }

        public override GeneratorId TargetGeneratorId
        {
            get { return new GeneratorId("BcmPreview"); }
        }

        public override void Annotate(Document bcm)
        {
            new OdtBcmSegmentAnnotator().Annotate(bcm);
        }

        public override void Transform(string inputFilePath, string outputFilePath)
        {
            // The intermediate file sits beside the input with a suffix appended, so
            // C:\docs\report.odt gives C:\docs\report.odt.TempOut.html, and the input's folder
            // must be writable.
            string tempFile = inputFilePath + ".TempOut.html";
            OdtToHtmlConverter.Convert(inputFilePath, tempFile);
            var odtHtmlTransformer = new OdtHtmlPreviewTweaker();
            // This step must follow Convert, because it reads the HTML that Convert wrote to
            // tempFile and writes its result to outputFilePath.
            odtHtmlTransformer.AlterHtmlDataObjModel(tempFile, outputFilePath);
        }

        #endregion
    }
}
