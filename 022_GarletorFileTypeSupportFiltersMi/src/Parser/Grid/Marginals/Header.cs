/*
 * Holds the first, odd and even header strings of a sheet, each null until set, and passes itself
 * whole to the visitor's header method.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Marginals
{
    internal class Header : ISheetElement
    {
        /// <summary>
        /// example https://docs.microsoft.com/en-us/office/client-developer/excel/header-string-character-reference-locale-code-formatting
        /// </summary>
        public string FirstHeader { get; set; }

        /// <summary>
        /// example https://docs.microsoft.com/en-us/office/client-developer/excel/header-string-character-reference-locale-code-formatting
        /// </summary>
        public string OddHeader { get; set; }

        /// <summary>
        /// example https://docs.microsoft.com/en-us/office/client-developer/excel/header-string-character-reference-locale-code-formatting
        /// </summary>
        public string EvenHeader { get; set; }

        /// <summary>
        /// No filtering happens here: whether the strings are null or empty is left to the visitor,
        /// and the header is always handed on.
        /// </summary>
        public void AcceptVisitor(SheetVisitor visitor)
        {
            visitor.VisitHeader(this);
        }
    }
}
