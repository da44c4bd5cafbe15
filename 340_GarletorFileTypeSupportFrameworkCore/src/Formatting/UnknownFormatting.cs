using System;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    /// <summary>
    /// Formatting the framework has no class for, kept by name and text value.
    /// </summary>
    [Serializable]
    public class UnknownFormatting : AbstractFormattingItem
    {
        private readonly string _name;

        public UnknownFormatting(string name, string value)
        {
            _name = name;
            Value = value;
        }

        public string Value { get; set; }

        public override string FormattingName => _name;

        public override string StringValue
        {
            get => Value;
            set => Value = value;
        }

        public override void AcceptVisitor(IFormattingVisitor visitor) => visitor.VisitUnknownFormatting(this);
    }
}
