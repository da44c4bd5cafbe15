/*
 * Turns a Word document into a preview in two passes. DocxToHtmlConverter writes an intermediate
 * HTML file beside the input, HtmlPreviewTweaker rewrites it into the requested output path, and
 * the intermediate file is then removed. GetAnnotator hands out a new DocxBcmSegmentAnnotator on
 * each call for segment annotation.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html.Annotation;
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice
{
    public class DocxFileTypePreviewComponent : PreviewCommon.ImplementationHelpers.AbstractFileTypePreviewComponentForSerializedBcm
    {
        /// <summary>
        /// The new modifier hides an Id member of the base class, and this constant is what
        /// FileTypePreviewComponentId reports.
        /// </summary>
        internal new const string Id = "DocxFileTypePreviewComponent";
        public override string FileTypePreviewComponentId => Id;
        public override string ComponentBuilderId => "WordprocessingML v. 2";
        public override Framework.IntegrationApi.GeneratorId TargetGeneratorId =>
            new Framework.IntegrationApi.GeneratorId("BcmPreview");

        public override PreviewCommon.IPartialBcmBasedSegmentAnnotator GetAnnotator()
        {
            return new DocxBcmSegmentAnnotator();
        }

        public override void Transform(string inputFilePath, string outputFilePath)
        {
            // Example: input C:\a\doc.docx gives C:\a\doc.docx.TempOut.html, so the converter
            // needs write access to the input's folder.
            var tempOutputFilePath = inputFilePath + ".TempOut.html";

            // converts the input file to HTML
            DocxToHtmlConverter.Convert(inputFilePath, tempOutputFilePath);

            // converts the HTML to whatever the preview needs
            var converter = new HtmlPreviewTweaker();
            converter.AlterHtmlDataObjModel(tempOutputFilePath, outputFilePath);

            // Deletion is best effort: the output is already written, so a locked or missing
            // intermediate file does not fail the preview.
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
