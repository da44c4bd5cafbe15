using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
    /// <summary>
    /// An attribute of a tag: its qualified name, split into prefix and local name, and its value
    /// as written in the markup. The default instance is the empty attribute that lookups return
    /// when no attribute matches.
    /// </summary>
    internal struct Attribute : IEquatable<Attribute>
    {
        private const string TrueValue = "true";
        private const string FalseValue = "false";
        private const string OneValue = "1";
        private const string ZeroValue = "0";
        private const string NamespaceDeclarationName = "xmlns";

        public Attribute(string name, string value)
        {
            Name = name;
            Value = value;

            var colonIndex = name?.IndexOf(ReaderConstants.Colon) ?? -1;
            NamespacePrefix = colonIndex < 0 ? string.Empty : name.Substring(0, colonIndex);
            LocalName = colonIndex < 0 ? name : name.Substring(colonIndex + 1);
        }

        public Attribute(string namespacePrefix, string localName, string value)
            : this(string.IsNullOrEmpty(namespacePrefix) ? localName : namespacePrefix + ReaderConstants.Colon + localName, value)
        {
        }

        /// <summary>
        /// A boolean attribute, written "1"/"0" when numeric, else "true"/"false".
        /// </summary>
        public static Attribute Boolean(string name, bool value, bool numeric)
        {
            return new Attribute(name, numeric ? (value ? OneValue : ZeroValue) : (value ? TrueValue : FalseValue));
        }

        public string Name { get; }

        public string LocalName { get; }

        public string NamespacePrefix { get; }

        public string Value { get; }

        /// <summary>
        /// True for xmlns and xmlns:prefix declarations.
        /// </summary>
        public bool IsNamespaceDeclaration => Name == NamespaceDeclarationName || NamespacePrefix == NamespaceDeclarationName;

        public bool LocalNameIs(string localName)
        {
            return LocalName == localName;
        }

        /// <summary>
        /// "1" and "true" are true, "0" and "false" false (case aside); anything else has no
        /// boolean value.
        /// </summary>
        public bool? GetBooleanValue()
        {
            if (Value == OneValue || string.Equals(Value, TrueValue, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (Value == ZeroValue || string.Equals(Value, FalseValue, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return null;
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Name) && string.IsNullOrEmpty(Value);
        }

        public string GetValueOrEmpty()
        {
            return IsEmpty() ? string.Empty : Value ?? string.Empty;
        }

        public override bool Equals(object obj)
        {
            return obj is Attribute attribute && Equals(attribute);
        }

        public bool Equals(Attribute other)
        {
            return IsEmpty()
                ? other.IsEmpty()
                : string.Equals(Name, other.Name, StringComparison.Ordinal) && string.Equals(Value, other.Value, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            return ((Name != null ? Name.GetHashCode() : 0) * 397) ^ (Value != null ? Value.GetHashCode() : 0);
        }

        public override string ToString()
        {
            return Name + "=\"" + Value + "\"";
        }
    }
}
