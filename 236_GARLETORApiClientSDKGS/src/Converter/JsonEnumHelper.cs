/*
 * Maps enum values to JSON names by reading a JsonEnumAttribute from the enum member through
 * reflection, with GetTranslationOrDefault falling back to the member name when none is set.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Converter
{
    public static class JsonEnumHelper
    {
        public static string GetTranslationOrDefault(Enum enumVal)
        {
            var translation = GetTranslation(enumVal);
            // An attribute with an empty JsonName is treated like a missing one, so the member
            // name is used.
            if(String.IsNullOrEmpty(translation))
            {
                translation = enumVal.ToString();
            }
            return translation;
        }

        public static string GetTranslation(Enum enumVal)
        {
            var attr = GetAttributeOfType<JsonEnumAttribute>(enumVal);
            if (attr != null)
                return attr.JsonName;
            return null;
        }
        static ATTR GetAttributeOfType<ATTR>(Enum enumVal) where ATTR : System.Attribute
        {
            var members = enumVal.GetType().GetMember(enumVal.ToString());
            // Only the first matching attribute is returned.
            var attributes = members[0].GetCustomAttributes(typeof(ATTR), false);
            if (attributes.Length == 0)
                return null;
            return (ATTR)attributes[0];
        }
    }
}
