/*
 * Provides extension readers for attribute values that fall back to a default instead of failing.
 * A missing attribute converts to null and takes the default. The bool and int readers also catch
 * FormatException, so text such as "yes" or "12a" returns the default too. Boolean parsing ignores
 * case, so "True" reads as true.
 */
using System;
using System.Xml.Linq;

namespace Garletor.ProjectApi.Implementation.Migration
{
    internal static class XElementHelper
    {
        public static bool GetBoolValue(this XElement element, string attributeName, bool defaultValue)
        {
            bool value;
            try
            {
                value = (bool?)element.Attribute(attributeName) ?? defaultValue;
            }
            catch (InvalidCastException)
            {
                value = defaultValue;
            }
            catch (FormatException)
            {
                value = defaultValue;
            }
            return value;
        }

        public static int GetIntValue(this XElement element, string attributeName, int defaultValue)
        {
            int value;
            try
            {
                value = (int?)element.Attribute(attributeName) ?? defaultValue;
            }
            catch (InvalidCastException)
            {
                value = defaultValue;
            }
            catch (FormatException)
            {
                value = defaultValue;
            }
            return value;
        }

        public static string GetStringValue(this XElement element, string attributeName, string defaultValue)
        {
            return (string)element.Attribute(attributeName) ?? defaultValue;
        }
    }
}
