/*
 * Holds the key name used to mark a translation memory as a project one.
 */
namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters
{
    internal class TmConstants
    {
        internal const string IsProjectTmKey = "IsProjectTm";
    }
}
