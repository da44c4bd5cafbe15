/*
 * Shared constants: two versioned relative service base paths, and the JSON nesting limit
 * JsonWrapper applies when deserializing.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF
{
    public static class Constants
    {
        public const string TranslationBFFServiceBaseUrlV1 = "studio-translationbff/v1";
        public const string TranslationBFFServiceBaseUrlV2 = "studio-translationbff/v2";
        public const int BcmMaxDeptJsonSerialisationSetting = 200;
    }
}
