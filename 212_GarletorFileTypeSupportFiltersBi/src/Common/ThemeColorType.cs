/*
 * Wraps a theme color name, such as "accent1", as a value type and exposes the twelve known names
 * as static instances. TryParse looks for a name only among those instances and compares the
 * strings ordinally. Equality and hashing also use the wrapped string.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Common
{
    internal struct ThemeColorType : IEquatable<ThemeColorType>
    {
        public static readonly ThemeColorType Dark1 = new ThemeColorType("dk1");
        public static readonly ThemeColorType Light1 = new ThemeColorType("lt1");
        public static readonly ThemeColorType Dark2 = new ThemeColorType("dk2");
        public static readonly ThemeColorType Light2 = new ThemeColorType("lt2");
        public static readonly ThemeColorType Accent1 = new ThemeColorType("accent1");
        public static readonly ThemeColorType Accent2 = new ThemeColorType("accent2");
        public static readonly ThemeColorType Accent3 = new ThemeColorType("accent3");
        public static readonly ThemeColorType Accent4 = new ThemeColorType("accent4");
        public static readonly ThemeColorType Accent5 = new ThemeColorType("accent5");
        public static readonly ThemeColorType Accent6 = new ThemeColorType("accent6");
        public static readonly ThemeColorType Hyperlink = new ThemeColorType("hlink");
        public static readonly ThemeColorType FollowedHyperlink = new ThemeColorType("folHlink");

        /// <summary>
        /// Static initializers run in text order, so this list must stay below the fields it lists;
        /// if it were placed above them, it would hold default values with a null name.
        /// </summary>
        private static readonly List<ThemeColorType> AllThemeColorTypes = new List<ThemeColorType>
        {
            Dark1, Light1, Dark2, Light2, Accent1, Accent2, Accent3, Accent4,
            Accent5, Accent6, Hyperlink, FollowedHyperlink
        };

        private string Value { get; }

        public ThemeColorType(string value)
        {
            // Rejecting null keeps every constructed instance comparable by its string; only the
            // default value can carry null, and GetHashCode allows for that.
            Value = value ?? throw new ArgumentNullException(nameof(value));
        }

        public static bool TryParse(string value, out ThemeColorType result)
        {
            // An unknown name such as "accent7" leaves result at its default and returns false;
            // matching is case-sensitive, so "Accent1" also fails.
            result = default(ThemeColorType);
            foreach (var tct in AllThemeColorTypes)
            {
                if (tct.Value != value)
                    continue;
                result = tct;
                return true;
            }
            return false;
        }

        public bool Equals(ThemeColorType other)
        {
            return string.Equals(Value, other.Value, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            return obj is ThemeColorType && Equals((ThemeColorType) obj);
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }
    }
}
