/*
 * Illustration that carries a text box and routes visitors to the visitor's text box method.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal class IllustrationWithTextBox : Illustration
    {
        public TextBox TextBox { get; set; }

        public IllustrationWithTextBox()
        {
            // Starts with a text box built over an empty entity sequence, so TextBox is non-null
            // until reassigned.
            TextBox = new TextBox(Enumerable.Empty<Entity>());
        }

        public override void AcceptVisitor(SheetVisitor visitor)
        {
            visitor.VisitIllustrationWithTextBox(this);
        }
    }
}
