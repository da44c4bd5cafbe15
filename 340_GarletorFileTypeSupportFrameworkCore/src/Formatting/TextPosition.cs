/*
 * A formatting item for the vertical position of text, holding a SuperSub value that is turned
 * into text and back by the member's name.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    /// <summary>
    /// Superscript, subscript or normal; its text is the name of the position.
    /// </summary>
    [Serializable]
    public class TextPosition : AbstractFormattingItem
    {
        public const string Name = "TextPosition";

        /// <summary>
        /// None, SuperScript and SubScript share the values of Normal, Superscript and Subscript,
        /// so either spelling parses to the same value.
        /// </summary>
        public enum SuperSub
        {
            Normal,
            Superscript,
            Subscript,
            /// <summary>
            /// Invalid is what the StringValue setter stores for text it cannot parse.
            /// </summary>
            Invalid,
            None = Normal,
            SuperScript = Superscript,
            SubScript = Subscript
        }

        /// <summary>
        /// Value starts at Normal, the enum's zero value.
        /// </summary>
        public TextPosition()
        {
        }

        public TextPosition(SuperSub value)
        {
            Value = value;
        }

        public SuperSub Value { get; set; }

        public override string FormattingName => Name;

        public override string StringValue
        {
            get => Value.ToString();
            // Parsing ignores case, and null or unknown text gives Invalid rather than an
            // exception.
            set => Value = Enum.TryParse(value, true, out SuperSub parsed) ? parsed : SuperSub.Invalid;
        }

        public override void AcceptVisitor(IFormattingVisitor visitor) => visitor.VisitTextPosition(this);
    }
}
