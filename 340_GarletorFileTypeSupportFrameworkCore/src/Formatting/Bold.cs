/*
 * A boolean formatting item for bold that passes its flag to the base class and sends visitors to
 * VisitBold.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    [Serializable]
    public class Bold : AbstractBooleanFormatting
    {
        public const string Name = "Bold";

        /// <summary>
        /// Without an argument the item means bold is on.
        /// </summary>
        public Bold() : this(true)
        {
        }

        public Bold(bool value) : base(value)
        {
        }

        public override string FormattingName => Name;

        public override void AcceptVisitor(IFormattingVisitor visitor) => visitor.VisitBold(this);
    }
}
