/*
 * A formatting item holding a Direction value, which is turned into text and back by the enum
 * member's name.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    /// <summary>
    /// The direction text runs in; its text is the name of the direction.
    /// </summary>
    [Serializable]
    public class TextDirection : AbstractFormattingItem
    {
        public const string Name = "TextDirection";

        /// <summary>
        /// The direction stays at the enum's default value until it is set.
        /// </summary>
        public TextDirection()
        {
        }

        public TextDirection(Direction direction)
        {
            Direction = direction;
        }

        public Direction Direction { get; set; }

        public override string FormattingName => Name;

        public override string StringValue
        {
            get => Direction.ToString();
            // Parsing ignores case, and null or text that names no member gives
            // Direction.NotDetermined instead of an exception.
            set => Direction = Enum.TryParse(value, true, out Direction parsed) ? parsed : Direction.NotDetermined;
        }

        public override void AcceptVisitor(IFormattingVisitor visitor) => visitor.VisitTextDirection(this);
    }
}
