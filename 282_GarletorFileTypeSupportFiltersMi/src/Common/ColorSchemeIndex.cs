/*
 * Wraps a color scheme slot name as a value type, with twelve predefined instances and a parser
 * that maps a name to one of them. Equality and hashing follow the wrapped string, so two
 * instances built from the same name are equal.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    internal struct ColorSchemeIndex : IEquatable<ColorSchemeIndex>
    {
        private readonly string _value;

        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// The constructor rejects null, but default(ColorSchemeIndex) bypasses it and carries a
        /// null value, which the equality and hash members below tolerate.
        /// </summary>
        public ColorSchemeIndex(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            _value = value;
        }

        public static readonly ColorSchemeIndex Dark1 = new ColorSchemeIndex("dark1");
        public static readonly ColorSchemeIndex Light1 = new ColorSchemeIndex("light1");
        public static readonly ColorSchemeIndex Dark2 = new ColorSchemeIndex("dark2");
        public static readonly ColorSchemeIndex Light2 = new ColorSchemeIndex("light2");
        public static readonly ColorSchemeIndex Accent1 = new ColorSchemeIndex("accent1");
        public static readonly ColorSchemeIndex Accent2 = new ColorSchemeIndex("accent2");
        public static readonly ColorSchemeIndex Accent3 = new ColorSchemeIndex("accent3");
        public static readonly ColorSchemeIndex Accent4 = new ColorSchemeIndex("accent4");
        public static readonly ColorSchemeIndex Accent5 = new ColorSchemeIndex("accent5");
        public static readonly ColorSchemeIndex Accent6 = new ColorSchemeIndex("accent6");
        public static readonly ColorSchemeIndex Hyperlink = new ColorSchemeIndex("hyperlink");
        public static readonly ColorSchemeIndex FollowedHyperlink = new ColorSchemeIndex("followedHyperlink");

        /// <summary>
        /// This list must stay below the fields it names. Static initializers run in textual order,
        /// so moving it above them would fill it with default, null-valued entries.
        /// </summary>
        private static readonly List<ColorSchemeIndex> AllColorSchemeIndexes = new List<ColorSchemeIndex>
        {
            Dark1, Light1, Dark2, Light2,
            Accent1, Accent2, Accent3, Accent4, Accent5, Accent6,
            Hyperlink, FollowedHyperlink
        };

        /// <summary>
        /// Linear search with a case-sensitive ordinal match: "accent3" yields Accent3 and true,
        /// while "Accent3" or null yields false and leaves result as default.
        /// </summary>
        public static bool TryParse(string value, out ColorSchemeIndex result)
        {
            result = default(ColorSchemeIndex);

            foreach (var colorSchemeIndex in AllColorSchemeIndexes)
            {
                if (colorSchemeIndex.Value == value)
                {
                    result = colorSchemeIndex;
                    return true;
                }
            }

            return false;
        }

        public bool Equals(ColorSchemeIndex other)
        {
            return string.Equals(_value, other._value);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            return obj is ColorSchemeIndex && Equals((ColorSchemeIndex) obj);
        }

        public override int GetHashCode()
        {
            // A default instance holds a null value. Returning 0 keeps it hashable and consistent
            // with Equals, which treats two null values as equal.
            if (_value == null)
            {
                return 0;
            }
            return _value.GetHashCode();
        }
    }
}
