/*
 * A boolean formatting item for italic that passes its flag to the base class and sends visitors
 * to VisitItalic.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    [Serializable]
    public class Italic : AbstractBooleanFormatting
    {
        public const string Name = "Italic";

        /// <summary>
        /// Without an argument the item means italic is on.
        /// </summary>
        public Italic() : this(true)
        {
        }

        public Italic(bool value) : base(value)
        {
        }

        public override string FormattingName => Name;

        public override void AcceptVisitor(IFormattingVisitor visitor) => visitor.VisitItalic(this);
    }
}
