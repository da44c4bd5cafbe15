/*
 * Maps enum members to display text and back: StringValueOf returns a member's Description
 * attribute text, or its name if it has none, and EnumValueOf scans each member for matching text.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
    public static class EnumUtils
    {
        public static string StringValueOf(System.Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            var attributes =
              (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes.Length > 0)
                return attributes[0].Description;
            return value.ToString();

        }

        public static object EnumValueOf(string value, Type enumType)
        {
            string[] enumValues = Enum.GetNames(enumType);

            foreach (string enumValue in enumValues)
            {
                // The match is exact and case-sensitive against that text, so a member's name only
                // matches when it has no Description.
                if (StringValueOf((Enum)Enum.Parse(enumType, enumValue)).Equals(value))
                    return Enum.Parse(enumType, enumValue);
            }
            throw new ArgumentException("The string is not a description or value of the specified enum.");
        }
    }
}
