/*
 * Illustration with no text box of its own; visiting calls only the visitor's method for such
 * illustrations.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal class IllustrationWithoutTextBox : Illustration
    {
        public override void AcceptVisitor(SheetVisitor visitor)
        {
            visitor.VisitIllustrationWithoutTextBox(this);
        }
    }
}
