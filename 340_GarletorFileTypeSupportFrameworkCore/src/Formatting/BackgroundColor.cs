/*
 * A color formatting item for the background; it passes its color to the base class, names itself
 * BackgroundColor, and sends visitors to VisitBackgroundColor.
 */
using System;
using System.Drawing;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    [Serializable]
    public class BackgroundColor : AbstractColorFormatting
    {
        public const string Name = "BackgroundColor";

        public BackgroundColor()
        {
        }

        public BackgroundColor(Color value) : base(value)
        {
        }

        public override string FormattingName => Name;

        public override void AcceptVisitor(IFormattingVisitor visitor) => visitor.VisitBackgroundColor(this);
    }
}
