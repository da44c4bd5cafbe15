using System;

namespace GARLETOR.ApiClientSDK.GS.Converter
{
    /// <summary>
    /// JSON name for one enum member. JsonEnumHelper reads the first one it finds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class JsonEnumAttribute : Attribute
    {
        public JsonEnumAttribute(string jsonName)
        {
            JsonName = jsonName;
        }

        public string JsonName { get; }
    }
}
