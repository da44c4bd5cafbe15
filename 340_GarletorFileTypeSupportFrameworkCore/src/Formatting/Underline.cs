/*
 * A boolean formatting item for underline that passes its flag to the base class and sends
 * visitors to VisitUnderline.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    [Serializable]
    public class Underline : AbstractBooleanFormatting
    {
        public const string Name = "Underline";

        /// <summary>
        /// Without an argument the item means underline is on.
        /// </summary>
        public Underline() : this(true)
        {
        }

        public Underline(bool value) : base(value)
        {
        }

        public override string FormattingName => Name;

        public override void AcceptVisitor(IFormattingVisitor visitor) => visitor.VisitUnderline(this);
    }
}
