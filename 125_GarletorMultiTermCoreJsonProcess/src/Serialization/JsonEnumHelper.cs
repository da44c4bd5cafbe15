/*
 * Reads JsonEnum names from enum members by reflection. GetTranslation returns null for a member
 * without the attribute, and GetTranslationOrDefault then substitutes the member name.
 */
using System;
using System.Reflection;

namespace Garletor.MultiTerm.Core.JsonProcessor.Serialization
{
    public static class JsonEnumHelper
    {
        public static string GetTranslationOrDefault(Enum enumVal)
        {
            var val = GetTranslation(enumVal);
            if (string.IsNullOrEmpty(val))
            {
                val = enumVal.ToString();
            }
            return val;
        }

        public static string GetTranslation(Enum enumVal)
        {
            var attr = GetAttributeOfType<JsonEnumAttribute>(enumVal);
            if (attr != null)
            {
                return attr.JsonName;
            }
            return null;
        }

        private static ATTR GetAttributeOfType<ATTR>(Enum enumVal) where ATTR : Attribute
        {
            Type type = enumVal.GetType();
            // The member is looked up by the name ToString gives and the first match is indexed,
            // so enumVal must be a named member of its enum.
            MemberInfo[] memInfo = type.GetMember(enumVal.ToString());
            // Inherited attributes are not searched, and only the first match is used.
            object[] attributes = memInfo[0].GetCustomAttributes(typeof(ATTR), false);
            if (attributes.Length == 0)
            {
                return null;
            }
            return (ATTR)attributes[0];
        }
    }
}
