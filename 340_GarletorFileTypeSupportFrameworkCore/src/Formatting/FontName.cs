/*
 * A formatting item holding a font name as plain text, which visitors reach through VisitFontName.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    [Serializable]
    public class FontName : AbstractFormattingItem
    {
        public const string Name = "FontName";

        public FontName()
        {
        }

        public FontName(string value)
        {
            Value = value;
        }

        public string Value { get; set; }

        public override string FormattingName => Name;

        /// <summary>
        /// The text and the value are one string, so a null or empty name is stored as given, with
        /// no check.
        /// </summary>
        public override string StringValue
        {
            get => Value;
            set => Value = value;
        }

        public override void AcceptVisitor(IFormattingVisitor visitor) => visitor.VisitFontName(this);
    }
}
