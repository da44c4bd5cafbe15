using Newtonsoft.Json.Serialization;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    /// <summary>
    /// Writes property names in camelCase, also over names given by attributes, but leaves
    /// dictionary keys as they are.
    /// </summary>
    internal class CamelCaseExceptDictionaryKeysResolver : DefaultContractResolver
    {
        public CamelCaseExceptDictionaryKeysResolver()
        {
            NamingStrategy = new CamelCaseNamingStrategy(false, true);
        }
    }
}
