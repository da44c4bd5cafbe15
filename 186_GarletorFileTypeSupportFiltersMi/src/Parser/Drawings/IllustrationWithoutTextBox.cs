/*
 * Illustration that has no text box; through double dispatch it reaches the visitor method meant
 * for exactly this case.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class IllustrationWithoutTextBox : PowerPointIllustration
    {
        public override void AcceptVisitor(SlideContentVisitor visitor)
        {
            visitor.VisitIllustrationWithoutTextBox(this);
        }
    }
}
