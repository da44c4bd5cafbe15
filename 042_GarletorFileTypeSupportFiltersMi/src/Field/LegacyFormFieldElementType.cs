/*
 * A string-backed value type naming the parts of a legacy form field, with predefined values and
 * ordinal string equality.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field
{
    internal struct LegacyFormFieldElementType
    {
        private readonly string _value;
        public static readonly LegacyFormFieldElementType HelpKey = new LegacyFormFieldElementType("HelpKey");
		public static readonly LegacyFormFieldElementType StatusBarText = new LegacyFormFieldElementType("StatusBarText");
		public static readonly LegacyFormFieldElementType ListEntry = new LegacyFormFieldElementType("ListEntry");
		public static readonly LegacyFormFieldElementType DefaultText = new LegacyFormFieldElementType("DefaultText");
		
        public LegacyFormFieldElementType(string value)
        {
            _value = value;
        }

        public override string ToString()
        {
            return _value;
        }

        public override bool Equals(object obj)
        {
            // Boxed null never equals a value, even the default instance whose string is null.
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is LegacyFormFieldElementType && Equals((LegacyFormFieldElementType)obj);
        }

        public override int GetHashCode()
        {
            // The default instance has a null value and hashes to 0; two default instances compare
            // equal because string.Equals treats two nulls as equal.
            return _value?.GetHashCode() ?? 0;
        }

        private bool Equals(LegacyFormFieldElementType other)
        {
            // Ordinal comparison, so "HelpKey" and "helpkey" are different values.
            return string.Equals(_value, other._value, StringComparison.Ordinal);
        }
    }
}
