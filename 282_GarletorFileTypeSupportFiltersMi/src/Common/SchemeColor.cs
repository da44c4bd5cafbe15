/*
 * A value type that wraps a color-scheme name string. Sixteen predefined instances cover the
 * background, text, accent, hyperlink, dark and light names. TryParse maps text to one of these
 * instances by exact match against AllSchemeColors. Equality and hashing depend only on the
 * wrapped string.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    internal struct SchemeColor : IEquatable<SchemeColor>
    {
        public static readonly SchemeColor Bg1 = new SchemeColor("bg1");
        public static readonly SchemeColor Tx1 = new SchemeColor("tx1");
        public static readonly SchemeColor Bg2 = new SchemeColor("bg2");
        public static readonly SchemeColor Tx2 = new SchemeColor("tx2");
        public static readonly SchemeColor Accent1 = new SchemeColor("accent1");
        public static readonly SchemeColor Accent2 = new SchemeColor("accent2");
        public static readonly SchemeColor Accent3 = new SchemeColor("accent3");
        public static readonly SchemeColor Accent4 = new SchemeColor("accent4");
        public static readonly SchemeColor Accent5 = new SchemeColor("accent5");
        public static readonly SchemeColor Accent6 = new SchemeColor("accent6");
        public static readonly SchemeColor Hlink = new SchemeColor("hlink");
        public static readonly SchemeColor FolHlink = new SchemeColor("folHlink");
        public static readonly SchemeColor Dk1 = new SchemeColor("dk1");
        public static readonly SchemeColor Lt1 = new SchemeColor("lt1");
        public static readonly SchemeColor Dk2 = new SchemeColor("dk2");
        public static readonly SchemeColor Lt2 = new SchemeColor("lt2");

        /// <summary>
        /// Lookup table for TryParse. A new static color is not parseable until it is added here.
        /// The list must stay below the fields it lists: static initializers run in text order, so
        /// entries declared after it would still be default values with a null name.
        /// </summary>
        private static readonly List<SchemeColor> AllSchemeColors = new List<SchemeColor>
                                                                 {
                                                                     Bg1, Tx1, Bg2, Tx2, Accent1, Accent2, Accent3, Accent4, Accent5,
                                                                     Accent6, Hlink, FolHlink, Dk1, Lt1, Dk2, Lt2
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
        /// Rejects null. However, default(SchemeColor) bypasses this constructor and holds a null
        /// _value, which is why GetHashCode guards against null.
        /// </summary>
        public SchemeColor(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            _value = value;
        }

        /// <summary>
        /// Ordinal, case-sensitive match against the predefined names. "accent1" yields Accent1 and
        /// true. "Accent1" or null yields false and leaves result as default, with a null Value.
        /// </summary>
        public static bool TryParse(string value, out SchemeColor result)
        {
            result = default(SchemeColor);
            foreach (SchemeColor color in AllSchemeColors)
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

        public bool Equals(SchemeColor other)
        {
            // The static string.Equals accepts nulls on both sides, so two default instances
            // compare equal.
            return string.Equals(_value, other._value);
        }

        public override bool Equals(object obj)
        {
            // A null argument or a boxed value of any other type returns false. Only a boxed
            // SchemeColor is compared by name.
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            return obj is SchemeColor && Equals((SchemeColor)obj);
        }

        public override int GetHashCode()
        {
            // A null name hashes to 0, which keeps hashing consistent with Equals treating two
            // default instances as equal.
            if(_value == null)
            {
                return 0;
            }
            return _value.GetHashCode();
        }

        #endregion
    }
}
