/*
 * Produces the default AlignerSettings for fine-grained alignment, passing a combined unique token
 * string threshold of 2000 and leaving the TU-filtered matrix option off.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Core.FineGrainedAlignment;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
    [ExcludeFromCodeCoverage]
    internal static class AlignerSettingsBuilder
    {
        private const uint DefaultCombinedUniqueTokenStringThreshold = 2000;
        private const bool DefaultUseTuFilteredMatrix = false;

        public static AlignerSettings BuildDefaultSettings()
        {
            return new AlignerSettings(DefaultCombinedUniqueTokenStringThreshold, DefaultUseTuFilteredMatrix);
        }
    }
}
