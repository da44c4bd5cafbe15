/*
 * Groups document-level settings: the PDF document info entries and the document direction.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class DocumentProperties
    {
        public PdfDocInfo PdfDocInfo { get; set; }

        public string DocumentDirection { get; set; }
    }
}
