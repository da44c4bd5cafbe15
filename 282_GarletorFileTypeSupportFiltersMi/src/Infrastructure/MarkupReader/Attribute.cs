/*
 * Immutable name and value pair read from markup, with a lenient boolean reading and value
 * equality. An attribute whose name and value are both null or empty counts as empty. The struct's
 * default value, as returned by a failed FirstOrDefault lookup, is one such empty attribute.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader
{
    public struct Attribute: IEquatable<Attribute>
    {
        private const string TrueValue = @"true";
        private const string FalseValue = @"false";

        private const string OneBooleanValue = @"1";
        private const string ZeroBooleanValue = @"0";

        private readonly string _name;
        private readonly string _value;

        public string Name { get { return _name;} }

        public string Value { get { return _value;} }

        public Attribute(string name, string value)
        {
            _name = name;
            _value = value;
        }

        public bool? GetBooleanValue()
        {
            // "1" must match exactly, while "true" matches in any case, so "TRUE" gives true. Any
            // value other than these two and their false pair gives null.
            if (_value == OneBooleanValue || string.Equals(_value, TrueValue, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (_value == ZeroBooleanValue  || string.Equals(_value, FalseValue, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return null;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Attribute))
            {
                return false;
            }

            var other = (Attribute)obj;
            return Equals(other);
        }

        public bool Equals(Attribute other)
        {
            // A non-empty attribute compares value, then name, ordinally; an empty one equals only
            // another empty one.
            if (!IsEmpty())
            {
                return _value.Equals(other._value) && _name.Equals(other._name);
            }

            return other.IsEmpty();
        }

        public override int GetHashCode()
        {
            var hash = 19;
            // Example: hash = (19*29 + hash of value)*29 + hash of name.
            hash = hash*29 + _value.GetHashCode();
            hash = hash*29 + _name.GetHashCode();
            return hash;
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(_name) && string.IsNullOrEmpty(_value);
        }

        public string GetValueOrEmpty() {
            // Gives callers an empty string instead of null for a missing attribute.
            return IsEmpty() ? string.Empty : Value;
        }
    }
}
