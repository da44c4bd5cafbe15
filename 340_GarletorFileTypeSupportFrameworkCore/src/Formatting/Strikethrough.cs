/*
 * A boolean formatting item for strikethrough that passes its flag to the base class and sends
 * visitors to VisitStrikethrough.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    [Serializable]
    public class Strikethrough : AbstractBooleanFormatting
    {
        public const string Name = "Strikethrough";

        /// <summary>
        /// Without an argument the item means strikethrough is on.
        /// </summary>
        public Strikethrough() : this(true)
        {
        }

        public Strikethrough(bool value) : base(value)
        {
        }

        public override string FormattingName => Name;

        public override void AcceptVisitor(IFormattingVisitor visitor) => visitor.VisitStrikethrough(this);
    }
}
