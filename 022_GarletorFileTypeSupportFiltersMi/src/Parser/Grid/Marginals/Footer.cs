/*
 * Holds the first, odd and even footer strings of a sheet and passes itself to the visitor's
 * footer method.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Marginals
{
    internal class Footer : ISheetElement
    {
        public string FirstFooter { get; set; }
 
        public string OddFooter { get; set; }
 
        public string EvenFooter { get; set; }
 
        public void AcceptVisitor(SheetVisitor visitor)
        {
            visitor.VisitFooter(this);
        }
    }
}
