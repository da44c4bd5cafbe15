using System;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    /// <summary>
    /// A formatting that is on or off; its text is "True" or "False".
    /// </summary>
    [Serializable]
    public abstract class AbstractBooleanFormatting : AbstractFormattingItem
    {
        protected AbstractBooleanFormatting(bool value)
        {
            Value = value;
        }

        public bool Value { get; set; }

        public override string StringValue
        {
            get => Value.ToString();
            set => Value = bool.TryParse(value, out var parsed) ? parsed : value == "1" || string.Equals(value, "on", StringComparison.OrdinalIgnoreCase);
        }
    }
}
