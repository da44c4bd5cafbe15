/*
 * A font size formatting item whose float value is turned into text and back in invariant culture,
 * so the text is the same on every machine.
 */
using System;
using System.Globalization;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    /// <summary>
    /// The font size in points; its text is the number in invariant culture.
    /// </summary>
    [Serializable]
    public class FontSize : AbstractFormattingItem
    {
        public const string Name = "FontSize";

        public FontSize()
        {
        }

        public FontSize(float value)
        {
            Value = value;
        }

        public float Value { get; set; }

        public override string FormattingName => Name;

        public override string StringValue
        {
            get => Value.ToString(CultureInfo.InvariantCulture);
            // float.Parse throws on null or non-numeric text, and "10.5" gives 10.5 even where the
            // local decimal separator is a comma.
            set => Value = float.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public override void AcceptVisitor(IFormattingVisitor visitor) => visitor.VisitFontSize(this);
    }
}
