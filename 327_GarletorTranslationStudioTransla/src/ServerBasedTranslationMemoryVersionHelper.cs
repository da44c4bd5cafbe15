/*
 * Classifies server-based translation memory versions by what they support. Each method switches
 * over explicitly listed enum members and falls back to a fixed default for every other member.
 */
using SP=Garletor.LanguagePlatform.TranslationMemoryApi;
namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    internal static class ServerBasedTranslationMemoryVersionHelper
    {
        /// <summary>
        /// Returns true only for Garletor2011, OldBeta2012 and NewBeta2012. GarletorTm2015Beta and
        /// every unlisted member give false.
        /// </summary>
        public static bool IsPre2015ServerVersion(SP.ServerBasedTranslationMemoryVersion version)
        {
            switch (version)
            {
                case SP.ServerBasedTranslationMemoryVersion.Garletor2011:
                case SP.ServerBasedTranslationMemoryVersion.OldBeta2012:
                case SP.ServerBasedTranslationMemoryVersion.NewBeta2012:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// This set is narrower than IsPre2015ServerVersion: NewBeta2012 passes that check but
        /// returns false here.
        /// </summary>
        public static bool IsOldServerWithoutAlphaNumericRecognizerSupport(SP.ServerBasedTranslationMemoryVersion version)
        {
            switch (version)
            {
                case SP.ServerBasedTranslationMemoryVersion.Garletor2011:
                case SP.ServerBasedTranslationMemoryVersion.OldBeta2012:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The logic is inverted: the listed members, which are those of IsPre2015ServerVersion
        /// plus GarletorTm2015Beta, return false. Any member not named here is treated as
        /// supporting apostrophes.
        /// </summary>
        public static bool SupportsWordCountApostrophes(SP.ServerBasedTranslationMemoryVersion version)
        {
            switch (version)
            {
                case SP.ServerBasedTranslationMemoryVersion.Garletor2011:
                case SP.ServerBasedTranslationMemoryVersion.OldBeta2012:
                case SP.ServerBasedTranslationMemoryVersion.NewBeta2012:
                case SP.ServerBasedTranslationMemoryVersion.GarletorTm2015Beta:
                    return false;
            }

            return true;
        }
    }
}
