/*
 * A color formatting item for text; it passes its color to the base class, names itself TextColor,
 * and sends visitors to VisitTextColor.
 */
using System;
using System.Drawing;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    [Serializable]
    public class TextColor : AbstractColorFormatting
    {
        public const string Name = "TextColor";

        public TextColor()
        {
        }

        public TextColor(Color value) : base(value)
        {
        }

        public override string FormattingName => Name;

        public override void AcceptVisitor(IFormattingVisitor visitor) => visitor.VisitTextColor(this);
    }
}
