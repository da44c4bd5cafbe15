/*
 * Plain text as a markup item with no children; visitors reach it through VisitText.
 */
using MideLix.BcmLite.Common;

namespace MideLix.BcmLite
{
    /// <summary>
    /// Plain text.
    /// </summary>
    public class TextMarkup : MarkupData
    {
        public TextMarkup(string text)
        {
            Text = text;
        }

        /// <summary>
        /// Leaves Text null.
        /// </summary>
        public TextMarkup()
        {
        }

        public string Text { get; set; }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitText(this);
        }
    }
}
