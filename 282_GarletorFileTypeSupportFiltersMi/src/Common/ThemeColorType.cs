/*
 * A value type that wraps a theme color name. Twelve predefined instances cover the dark, light,
 * accent and hyperlink slots; these names also appear among SchemeColor's values. TryParse
 * resolves text to one of them through AllThemeColorTypes. Equality and hashing go only by the
 * wrapped string.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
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
        /// TryParse searches only this table, so any new static instance must be added here to
        /// become parseable. It is declared after the fields because static initializers run in
        /// text order, and earlier placement would capture defaults with null names.
        /// </summary>
        private static readonly List<ThemeColorType> AllThemeColorTypes = new List<ThemeColorType>
                                                                 {
                                                                     Dark1, Light1, Dark2, Light2, Accent1, Accent2, Accent3,
                                                                     Accent4, Accent5, Accent6, Hyperlink, FollowedHyperlink
                                                                 };

        private readonly string _value;

        public string Value
        {
            get
            {
                return _value;
            }
        }

        /// <summary>
        /// Refuses null, although default(ThemeColorType) still carries a null _value because it
        /// bypasses this constructor.
        /// </summary>
        public ThemeColorType(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            _value = value;
        }

        /// <summary>
        /// Returns the predefined instance whose name equals the input exactly, comparing
        /// ordinally. "hlink" yields Hyperlink, while "Hyperlink" or "HLINK" return false with
        /// result left as default.
        /// </summary>
        public static bool TryParse(string value, out ThemeColorType result)
        {
            result = default(ThemeColorType);
            foreach (ThemeColorType color in AllThemeColorTypes)
            {
                if (color.Value == value)
                {
                    result = color;
                    return true;
                }                
            }

            return false;
        }

        #region Equality members

        public bool Equals(ThemeColorType other)
        {
            // The static string.Equals tolerates null names, so two default instances are equal.
            return string.Equals(_value, other._value);
        }

        public override bool Equals(object obj)
        {
            // Null or any boxed value that is not a ThemeColorType gives false before the name
            // comparison.
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is ThemeColorType && Equals((ThemeColorType)obj);
        }

        public override int GetHashCode()
        {
            // A null name hashes to 0, which matches Equals treating two default values as equal.
            if(_value == null)
            {
                return 0;
            }

            return _value.GetHashCode();
        }

        #endregion
    }
}
