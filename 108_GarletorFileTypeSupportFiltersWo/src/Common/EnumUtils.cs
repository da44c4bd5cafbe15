/*
 * Converts between enum values and display strings, using a member's DescriptionAttribute text
 * when it has one and its name otherwise. EnumValueOf reverses StringValueOf by trying every
 * member name of the type and comparing that member's display string with the input.
 */
using System;
using System.Reflection;
using System.ComponentModel;

namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    /// <summary>
    /// Helper methods related to enums
    /// </summary>
    public static class EnumUtils
    {
        /// <summary>
        /// Returns either the value of the enum or its description attribute
        /// </summary>
        public static string StringValueOf(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }

        public static object EnumValueOf(string value, Type enumType)
        {
            foreach (string name in Enum.GetNames(enumType))
            {
                // The comparison is ordinal and case-sensitive, and the first matching member is
                // returned; a member that has a description is matched only by that description,
                // never by its plain name.
                if (StringValueOf((Enum)Enum.Parse(enumType, name)).Equals(value))
                {
                    return Enum.Parse(enumType, name);
                }
            }

            throw new ArgumentException("The string is not a description or value of the specified enum.");
        }  
    }
}
