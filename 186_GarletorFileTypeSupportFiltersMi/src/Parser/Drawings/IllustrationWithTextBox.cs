using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// A shape with a text body, whose entities were kept to be read when the slide's content is
    /// processed in reading order.
    /// </summary>
    internal class IllustrationWithTextBox : PowerPointIllustration
    {
        public IllustrationWithTextBox()
        {
            // Starts with an empty body, so the processor can loop over it without a null check.
            TextBox = new TextBox(Enumerable.Empty<Entity>());
        }

        public TextBox TextBox { get; set; }

        public override void AcceptVisitor(SlideContentVisitor visitor)
        {
            visitor.VisitIllustrationWithTextBox(this);
        }
    }
}
